/*
 * Connects the Selection page to its XAML layout. The markup is loaded into the page first. Then
 * each named element is looked up by its string name and stored in a field with the same name, so
 * the rest of the partial class can set texts and handle controls through typed fields. The
 * lookups cover the reading labels, the crop labels, a list view, a share popup with four buttons,
 * a warning title and an activity indicator. Two small nested classes hold plain string data: one
 * has a single text property, the other has recipient, subject and body properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ELBETOR.VALVOTEC
{
    public partial class Selection : ContentPage
    {
        //====================================== premiere function de visualisation ======================================
        private void __InitComponentRuntime()
        {
            // Loading the markup must come before any FindByName call. It builds the element tree
            // under this page and records the x:Name values in the page's name scope, which is
            // what the lookups below search.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(Selection));
            // Each lookup returns the found element as the type argument, so the type given here
            // must agree with the element in the markup. bushare is a toolbar item rather than a
            // view, yet it is found in the same name scope as the labels.
            bushare = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ToolbarItem>(this, "bushare");
            // The first group has four labels (tds, mtds, ec, mec) that share one error label,
            // errortds. The later groups instead have one error label per reading.
            tds = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "tds");
            mtds = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "mtds");
            ec = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "ec");
            mec = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "mec");
            errortds = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errortds");
            // From ph to th each reading uses the same three-label pattern: the bare name, a
            // re-prefixed label and an error-prefixed label. Adding a reading of this kind means
            // adding all three names to the markup and fetching all three here.
            ph = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "ph");
            reph = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reph");
            errorph = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorph");
            ib = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "ib");
            reib = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reib");
            errorib = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorib");
            cod = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "cod");
            recod = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recod");
            errorcod = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorcod");
            bod5 = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "bod5");
            rebod5 = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rebod5");
            errorbod5 = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorbod5");
            ecoil = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "ecoil");
            reecoil = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reecoil");
            errorecoil = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorecoil");
            coliform = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "coliform");
            recoliform = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recoliform");
            errorcoliform = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorcoliform");
            alkaline = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "alkaline");
            realkaline = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "realkaline");
            erroralkaline = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "erroralkaline");
            th = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "th");
            reth = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reth");
            errorth = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "errorth");
            // From sar to mh the readings come in pairs of a bare name and a re-prefixed label,
            // with no error label. Code that writes error notes therefore has no label to target
            // for these readings.
            sar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "sar");
            resar = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "resar");
            sara = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "sara");
            resara = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "resara");
            rsc = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rsc");
            rersc = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rersc");
            ps = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "ps");
            reps = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reps");
            pi = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "pi");
            repi = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "repi");
            kr = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "kr");
            rekr = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rekr");
            mh = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "mh");
            remh = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "remh");

            // The crop labels follow the same pair pattern of name and re-prefixed name. The blank
            // lines split them into a group of four and a longer group, but both groups are looked
            // up in the same way.
            barley = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "barley");
            rebarley = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rebarley");
            cotton = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "cotton");
            recotton = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recotton");
            sugarbeet = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "sugarbeet");
            resugarbeet = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "resugarbeet");
            datepalms = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "datepalms");
            redatepalms = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "redatepalms");

            wheat = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "wheat");
            rewheat = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rewheat");
            maize = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "maize");
            remaize = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "remaize");
            potato = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "potato");
            repotato = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "repotato");
            beas = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "beas");
            rebeas = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rebeas");
            onions = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "onions");
            reonions = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reonions");
            rice = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rice");
            rerice = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rerice");
            citrus = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "citrus");
            recitrus = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recitrus");
            // The lookup string must match the markup spelling exactly, as with groundnt here and
            // apriot below. Correcting a spelling in this method alone, without the markup, would
            // break the match for that field.
            groundnt = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "groundnt");
            regroundnt = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "regroundnt");
            carrots = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "carrots");
            recarrots = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recarrots");
            apriot = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "apriot");
            reapriot = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "reapriot");
            tomato = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "tomato");
            retomato = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "retomato");
            lettuce = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "lettuce");
            relettuce = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "relettuce");
            broccoli = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "broccoli");
            rebroccoli = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rebroccoli");
            grapes = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "grapes");
            regrapes = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "regrapes");
            // Each crop pair is two independent lookups. Removing a crop from the markup means
            // removing both its name label and its re-prefixed label here, or the lookups would no
            // longer find matching elements.
            alfalfa = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "alfalfa");
            realfalfa = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "realfalfa");
            sugarcane = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "sugarcane");
            resugarcane = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "resugarcane");
            cloverbars = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "cloverbars");
            recloverbars = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recloverbars");
            sorghum = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "sorghum");
            resorghum = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "resorghum");
            soybean = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "soybean");
            resoybean = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "resoybean");
            cowpeas = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "cowpeas");
            recowpeas = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "recowpeas");
            spinach = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "spinach");
            respinach = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "respinach");
            beetred = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "beetred");
            rebeetred = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "rebeetred");

            // Only the ListView itself is fetched here. This method sets no items source, template
            // or handler on it.
            listpe = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ListView>(this, "listpe");
            // The share popup container and each of its controls are fetched by their own names.
            // This makes the buttons reachable as fields without walking the popup's children.
            popupalertshareView = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ContentView>(this, "popupalertshareView");
            // The share popup holds three action buttons (app, e-mail, print) plus backshare. Each
            // is fetched by type Button, so changing any of them to another control type in the
            // markup requires changing the type argument too.
            shareapp = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Button>(this, "shareapp");
            shareemail = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Button>(this, "shareemail");
            shareprint = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Button>(this, "shareprint");
            backshare = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Button>(this, "backshare");
            // titlewarn and emailloding sit alongside the share controls in the name scope. They
            // are fetched the same way, and this method leaves their text and running state
            // unchanged.
            titlewarn = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.Label>(this, "titlewarn");
            emailloding = Xamarin.Forms.NameScopeExtensions.FindByName<Xamarin.Forms.ActivityIndicator>(this, "emailloding");
        }

        /// <summary>
        /// A minimal holder with one settable string. Nothing in this file creates or reads it.
        /// </summary>
        public class Items
        {
            /// <summary>
            /// Texte1 has a public setter and no initial value, so it is null until assigned.
            /// </summary>
            public string Texte1 { get; set; }
        }
        /// <summary>
        /// Groups the recipient, subject and body of one e-mail as three strings. There is no
        /// constructor taking them, so an instance is filled property by property.
        /// </summary>
        public class Sendemailwebbackup
        {
            /// <summary>
            /// The setters are internal, so code in this assembly can fill an instance while other
            /// assemblies can only read it. All three properties start null until set.
            /// </summary>
            public string Toemail { get; internal set; }
            public string Subjectmail { get; internal set; }
            public string Bodymail { get; internal set; }
        }
    }
}
