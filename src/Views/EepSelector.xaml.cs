/*
 * Three linked combo boxes for choosing an EnOcean equipment profile as RORG, FUNC and TYPE
 * numbers from the shared profile database, plus a picture of the chosen profile. SetEep stores
 * the numbers, refills the FUNC and TYPE lists, selects the matching items and loads the image. A
 * flag keeps the resulting combo-box events from re-entering the handler. A user's change in any
 * box goes through that handler, which works out the new numbers, passes them to SetEep and raises
 * SelectionChanged once.
 */
using EnOceanTools.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace EnOceanTools.Views
{
    /// <summary>
    /// Logika interakce pro EepSelector.xaml.
    /// </summary>
    public partial class EepSelector : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private readonly EepDatabase profileDatabase;
        private readonly EepDatabase eepDatabase;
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
        private bool suppressSelectionChanged;
        private bool isInitialized;
        private PropertyChangedEventHandler propertyChangedHandler;
        private string direction;
        private string eepImage;
        private System.Windows.Controls.SelectionChangedEventHandler selectionChangedHandler;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        public string Direction { get; set; }
        public int Rorg { get; set; }
        public int Func { get; set; }
        public int Type { get; set; }

        public string EepImage { get; private set; }

        public event System.Windows.Controls.SelectionChangedEventHandler SelectionChanged;

        public EepSelector()
        {
            InitializeComponent();
            eepDatabase = EepDatabase.Default;
            allRorgs = eepDatabase.GetRorgs();
            // Only the RORG list is filled here; the FUNC and TYPE lists stay empty until SetEep
            // runs.
            ComboBox_Rorg.ItemsSource = rorgItems = allRorgs;
        }

        /// <summary>
        /// Shows a profile chosen by code; this is not reported as SelectionChanged.
        /// </summary>
        public void SetEep(int rorg, int func, int type)
        {
            // Setting ItemsSource and SelectedItem below fires the boxes' SelectionChanged events;
            // this flag makes the handler ignore them.
            suppressSelectionChanged = true;
            Rorg = rorg;
            OnPropertyChanged(nameof(Rorg));
            Func = func;
            OnPropertyChanged(nameof(Func));
            Type = type;
            OnPropertyChanged(nameof(Type));
            ComboBox_Func.ItemsSource = funcItems = eepDatabase.GetFuncs(rorg);
            ComboBox_Type.ItemsSource = typeItems = eepDatabase.GetTypes(rorg, func);
            // A number missing from its list selects nothing, because FirstOrDefault gives null.
            ComboBox_Rorg.SelectedItem = rorgItems.FirstOrDefault(i => i.Number == rorg);
            ComboBox_Func.SelectedItem = funcItems.FirstOrDefault(i => i.Number == func);
            ComboBox_Type.SelectedItem = typeItems.FirstOrDefault(i => i.Number == type);
            EepImage = eepDatabase.GetImage(rorg, func, type);
            OnPropertyChanged(nameof(EepImage));
            // When there is no image for the profile, the picture is cleared instead of a Uri
            // being built from null.
            Image_Eep.Source = EepImage != null ? new BitmapImage(new Uri(EepImage)) : null;
            suppressSelectionChanged = false;
        }

        /// <summary>
        /// A user's choice: a new RORG takes its first FUNC, a new FUNC its first TYPE.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops the combo boxes' event from bubbling past this
            // control; listeners use this control's own SelectionChanged instead.
            e.Handled = true;
            if (suppressSelectionChanged)
            {
                return;
            }
            // A change of TYPE keeps all three numbers as read from the boxes. When a FUNC or TYPE
            // list is empty, FirstOrDefault gives 0.
            int newRorg = Number(ComboBox_Rorg), newFunc = Number(ComboBox_Func), newType = Number(ComboBox_Type);
            if (sender == ComboBox_Rorg)
            {
                newFunc = eepDatabase.GetFuncs(newRorg).Select(i => i.Number).FirstOrDefault();
            }
            if (sender != ComboBox_Type)
            {
                newType = eepDatabase.GetTypes(newRorg, newFunc).Select(i => i.Number).FirstOrDefault();
            }
            SetEep(newRorg, newFunc, newType);
            SelectionChanged?.Invoke(this, e);
        }

        private static int Number(ComboBox comboBox)
        {
            var item = comboBox.SelectedItem as EepDatabase.NumberTitleItem;
            // A box with nothing selected counts as 0.
            return item != null ? item.Number : 0;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
