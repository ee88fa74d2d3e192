/*
 * Shows a fixed table of Id entries, each with an Mg and a Meq value, and passes the tapped entry
 * to the conversionunit page. The constructor fills ConvItems, binds it to the list view and wires
 * a tap handler that rearranges the navigation stack. Smgconv and Smeqconv let other code look up
 * a value by Sequence number. This works because each entry's Sequence equals its position in
 * ConvItems.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ELBETOR.VALVOTEC;

namespace ELBETOR.thinge
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Listconv : ContentPage
    {
        /// <summary>
        /// Backing list for the view. Both lookup methods index into it, so its order must keep
        /// Sequence equal to the index.
        /// </summary>
        List<Databaseconv> ConvItems;

        public Listconv()
        {
            InitializeComponent();

            // Holds 38 entries with Sequence running from 0 to 37 in list order, e.g. Ca sits at
            // index 5 with Sequence 5. Adding or reordering entries must keep that match.
            ConvItems = new List<Databaseconv>
            {
            new Databaseconv{ Id="Al", Mg=0.1112, Meq=8.994,Sequence=0 },
            new Databaseconv{ Id="B", Mg=0.2775, Meq=3.603,Sequence=1 },
            new Databaseconv{ Id="Ba", Mg=0.01456, Meq=68.67,Sequence=2 },
            new Databaseconv{ Id="BO2", Mg=0.02336, Meq=42.81,Sequence=3 },
            new Databaseconv{ Id="Br", Mg=0.01257, Meq=79.9,Sequence=4 },
            new Databaseconv{ Id="Ca", Mg=0.0499, Meq=20.04,Sequence=5 },
            new Databaseconv{ Id="Cl", Mg=0.02821, Meq=35.45,Sequence=6 },
            new Databaseconv{ Id="CO3", Mg=0.03333, Meq=30.0,Sequence=7 },
            new Databaseconv{ Id="Cr", Mg=0.0577, Meq=17.33,Sequence=8 },
            new Databaseconv{ Id="CrO4", Mg=0.01724, Meq=58.0,Sequence=9 },
            new Databaseconv{ Id="Cu", Mg=0.03147, Meq=31.77,Sequence=10 },
            new Databaseconv{ Id="F", Mg=0.05264, Meq=19.0,Sequence=11 },
            new Databaseconv{ Id="Fe2", Mg=0.03581, Meq=27.92,Sequence=12 },
            new Databaseconv{ Id="Fe3", Mg=0.05372, Meq=18.62,Sequence=13 },
            new Databaseconv{ Id="H", Mg=0.9922, Meq=1.008,Sequence=14 },
            new Databaseconv{ Id="H2PO", Mg=0.01031, Meq=96.99,Sequence=15 },
            new Databaseconv{ Id="HCO3", Mg=0.01639, Meq=61.02,Sequence=16 },
            new Databaseconv{ Id="HPO4", Mg=0.02084, Meq=47.99,Sequence=17 },
            new Databaseconv{ Id="HS", Mg=0.03024, Meq=33.07,Sequence=18 },
            new Databaseconv{ Id="HSO3", Mg=0.01234, Meq=81.07,Sequence=19 },
            new Databaseconv{ Id="HSO4", Mg=0.0103, Meq=97.07,Sequence=20 },
            new Databaseconv{ Id="I", Mg=0.00788, Meq=126.9,Sequence=21 },
            new Databaseconv{ Id="K", Mg=0.02558, Meq=39.1,Sequence=22 },
            new Databaseconv{ Id="Li", Mg=0.1441, Meq=6.941,Sequence=23 },
            new Databaseconv{ Id="Mg", Mg=0.08229, Meq=12.15,Sequence=24 },
            new Databaseconv{ Id="Mn2", Mg=0.0364, Meq=27.47,Sequence=25 },
            new Databaseconv{ Id="Mn4", Mg=0.07281, Meq=13.73,Sequence=26 },
            new Databaseconv{ Id="Na", Mg=0.0435, Meq=22.99,Sequence=27 },
            new Databaseconv{ Id="NH4", Mg=0.05544, Meq=18.04,Sequence=28 },
            new Databaseconv{ Id="NO2", Mg=0.02174, Meq=46.01,Sequence=29 },
            new Databaseconv{ Id="NO3", Mg=0.01613, Meq=62.0,Sequence=30 },
            new Databaseconv{ Id="OH", Mg=0.0588, Meq=17.01,Sequence=31 },
            new Databaseconv{ Id="Pb2", Mg=0.009653, Meq=103.6,Sequence=32 },
            new Databaseconv{ Id="PO4", Mg=0.02082, Meq=48.03,Sequence=33 },
            new Databaseconv{ Id="S", Mg=0.06238, Meq=16.03,Sequence=34 },
            new Databaseconv{ Id="SO4", Mg=0.02082, Meq=48.03,Sequence=35 },
            new Databaseconv{ Id="Sr", Mg=0.02283, Meq=43.81,Sequence=36 },
            new Databaseconv{ Id="Zn", Mg=0.03059, Meq=32.69,Sequence=37 },
            };
            listconvselected.ItemsSource = ConvItems;
            listconvselected.ItemTapped += async (sender, e) =>
            {
                // The tap is ignored when the list reports no selection.
                if (listconvselected.SelectedItem == null)
                {
                    return;
                }
                var selected = e.Item as Databaseconv;
                // With a stack of [A, B, Listconv], count is 3, so index 1 (B) is removed first.
                // After the push the stack is [A, Listconv, conversionunit], and removing this
                // page leaves [A, conversionunit], so going back lands on A.
                var count = Navigation.NavigationStack.Count;

                Navigation.RemovePage(Navigation.NavigationStack[count - 2]);
                // Only Id and Sequence travel to the next page, not the Mg and Meq values.
                await Navigation.PushAsync(new VALVOTEC.conversionunit(selected.Id, selected.Sequence));

                Navigation.RemovePage(this);


            };
        }
        /// <summary>
        /// Convert.ToInt32 rounds to even, so 2.5 gives 2 and 3.5 gives 4. The method then selects
        /// that entry in the list as a side effect and returns its Mg. For example, 5.0 selects Ca
        /// and returns 0.0499. An index outside 0 to 37 throws ArgumentOutOfRangeException.
        /// </summary>
        public double Smgconv(double sequence)
        {
            var index = Convert.ToInt32(sequence);
            listconvselected.SelectedItem = ConvItems[index];
            return ((Databaseconv)listconvselected.SelectedItem).Mg;
        }
        /// <summary>
        /// Does the same lookup with the same selection side effect as Smgconv, but returns Meq;
        /// for example, 5.0 gives 20.04.
        /// </summary>
        public double Smeqconv(double sequence)
        {
            var index = Convert.ToInt32(sequence);
            listconvselected.SelectedItem = ConvItems[index];
            return ((Databaseconv)listconvselected.SelectedItem).Meq;
        }
        
    }
}
