using EnOceanTools.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace EnOceanTools.Views
{
    /// <summary>
    /// Logika interakce pro EepSelector.xaml.
    /// </summary>
    public partial class EepSelector : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Two EepDatabase references are held; each readonly field is fixed once it is assigned.
        /// </summary>
        private readonly EepDatabase profileDatabase;
        private readonly EepDatabase eepDatabase;
        /// <summary>
        /// Unfiltered item lists; the filtered rorgItems, funcItems and typeItems are narrowed from
        /// these.
        /// </summary>
        private readonly IEnumerable<EepDatabase.NumberTitleItem> allRorgs;
        private readonly IEnumerable<EepDatabase.NumberTitleItem> allFuncs;
        private readonly IEnumerable<EepDatabase.NumberTitleItem> allTypes;
        private readonly string imageFolder;
        private int rorg;
        private int func;
        private int type;
        private IEnumerable<EepDatabase.NumberTitleItem> rorgItems;
        private IEnumerable<EepDatabase.NumberTitleItem> funcItems;
        private IEnumerable<EepDatabase.NumberTitleItem> typeItems;
        /// <summary>
        /// Set while the combo boxes are filled from code, so that programmatic changes do not
        /// raise SelectionChanged as if the user had chosen them.
        /// </summary>
        private bool suppressSelectionChanged;
        /// <summary>
        /// Lets work that depends on the control being loaded be skipped before initialization.
        /// </summary>
        private bool isInitialized;
        private PropertyChangedEventHandler propertyChangedHandler;
        private string direction;
        private string eepImage;
        private System.Windows.Controls.SelectionChangedEventHandler selectionChangedHandler;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        public string Direction { get; set; }
        /// <summary>
        /// Rorg, Func and Type together pick one profile; changing an earlier part can invalidate
        /// the later ones.
        /// </summary>
        public int Rorg { get; set; }
        public int Func { get; set; }
        public int Type { get; set; }

        public string EepImage { get; private set; }

        public event System.Windows.Controls.SelectionChangedEventHandler SelectionChanged;
  }
}
