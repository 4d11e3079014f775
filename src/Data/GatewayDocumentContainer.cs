/*
 * Fixes the generic document container to gateway content; its constructor only passes the given
 * document to the base.
 */
using EnOceanTools.Data.Generic;
using Firvena.Gateway;

namespace EnOceanTools.Data
{
    public class GatewayDocumentContainer : DocumentContainer<IInterpretedEnOceanModbusGateway>
    {
        public GatewayDocumentContainer(IDocument<IInterpretedEnOceanModbusGateway> document) : base(document) { }
    }
}
