using Firvena.Gateway;

namespace EnOceanTools.Data
{
    /// <summary>
    /// The document containing a gateway.
    /// </summary>
    public sealed class GatewayDocument : Document<IInterpretedEnOceanModbusGateway>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayDocument"/> class.
        /// </summary>
        public GatewayDocument() : base((new GatewayFactory()).CreateInterpretedEnOceanModbus(null))
        {
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayDocument"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public GatewayDocument(IInterpretedEnOceanModbusGateway content)
            : base(content)
        {
            Initialize();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayDocument"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="content">The content.</param>
        public GatewayDocument(string fileName, IInterpretedEnOceanModbusGateway content) : base(content)
        {
            FileName = fileName;
            Initialize();
        }

        /// <summary>
        /// Each constructor calls this once, so every gateway document tracks changes from creation
        /// on.
        /// </summary>
        private void Initialize()
        {
            // Only NewDataRecieved events mark the document changed; other refresh types leave
            // HasChanges as it is.
            Content.DataRefreshed += (s, e) =>
            {
                if (e.EventType == DataRefreshedType.NewDataRecieved)
                {
                    HasChanges = true;
                }
            };
        }

        /// <summary>
        /// HasChanges starts false and nothing in this class ever resets it to false.
        /// </summary>
        public override bool HasChanges { get; protected set; }
    }
}
