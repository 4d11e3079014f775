/*
 * Shows the telegram log of one gateway. A private sink is installed as the gateway's TelegramLog,
 * and each item it receives is queued to the UI dispatcher and appended to LogItems with a running
 * 1-based index. Reassigning Gateway detaches the sink from the old gateway before attaching it to
 * the new one, so only one gateway writes into the list.
 */
using Firvena.Gateway.EnOcean.Modbus;
using Firvena.Gateway.EnOcean.Modbus.EnOcModbus;
using Firvena.Gateway;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EnOceanTools.Views
{
    /// <summary>
    /// Interaction logic for TelegramLogTable.xaml
    /// </summary>
    public partial class TelegramLogTable : UserControl, INotifyPropertyChanged
    {
        private static int instanceCounter = 0;
        private readonly int instanceNumber;
        private IInterpretedEnOceanModbusGateway boundGateway;
        private TelegramLogSink log;
        private ObservableCollection<IndexItemPair> logItems;
        public ObservableCollection<IndexItemPair> LogItems { get; set; }
        /// <summary>
        /// The value must implement IInterpretedEnOceanModbusGateway or the cast throws. LogItems
        /// is not cleared here, so entries from an earlier gateway stay and numbering continues.
        /// </summary>
        public IGateway Gateway
        {
            get { return boundGateway; }
            set
            {
                if (boundGateway != null)
                {
                    boundGateway.TelegramLog = null;
                }
                boundGateway = (IInterpretedEnOceanModbusGateway)value;
                boundGateway.TelegramLog = log;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public TelegramLogTable()
        {
            InitializeComponent();
            instanceNumber = ++instanceCounter;
            LogItems = new ObservableCollection<IndexItemPair>();
            // The sink gets the same collection that LogItems exposes, plus this control's
            // dispatcher for queuing work to the UI thread.
            log = new TelegramLogSink(LogItems, Dispatcher);
            DataContext = this;
        }

        public class IndexItemPair
        {
            private readonly int index;
            private readonly TelegramLogItem item;
            public int Index { get { return index; } }
            public TelegramLogItem Item { get { return item; } }

            public IndexItemPair(int index, TelegramLogItem item)
            {
                this.index = index;
                this.item = item;
            }
        }

        private class TelegramLogSink : ITelegramLog<TelegramLogItem>
        {
            private static int instanceCounter = 0;
            private readonly int instanceNumber;
            private readonly IList<IndexItemPair> items;
            private readonly Dispatcher uiDispatcher;
            private Action writeAction;
            public TelegramLogSink(IList<IndexItemPair> items, Dispatcher uiDispatcher)
            {
                this.instanceNumber = ++instanceCounter;
                this.items = items;
                this.uiDispatcher = uiDispatcher;
                this.writeAction = null;
            }

            public void Add(TelegramLogItem item)
            {
                // Count is read when the queued action runs on the UI thread, not when Add is
                // called. Indices therefore follow the order in which items reach the list: the
                // first gets 1, the next 2.
                uiDispatcher.BeginInvoke(new Action(() => items.Add(new IndexItemPair(items.Count + 1, item))));
            }
        }
    }
}
