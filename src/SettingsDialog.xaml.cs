/*
 * Backs a WPF settings dialog that binds to itself: each option is a property whose setter raises
 * PropertyChanged, the constructor fills in defaults, Load overrides them from DBXMLSettings.xml
 * in a given folder, and Save writes them back there. The two tolerances are held as text in the
 * current culture's number format and use "." only inside the XML file, so the file reads the same
 * under any culture. The complexity choice lives instead in the application's user Settings, saved
 * on every change. Two static fields copy the building-element and complexity choices for code
 * holding no dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.ComponentModel;
using System.Xml;
using WpfUtils.Annotations;
using MessageBox=System.Windows.MessageBox;
using Settings = WpfUtils.Properties.Settings;

namespace WpfUtils
{
    public partial class SettingsDialog : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured once in the constructor, before the defaults that use it; later conversions and
        /// tooltips keep this value even if the culture changes.
        /// </summary>
        private readonly string _decimalSeparator;

        /// <summary>
        /// Never assigned here, so it starts at default(Visibility), which is Visible.
        /// </summary>
        private Visibility _advancedTabVisibility;

        public Visibility AdvancedTabVisibility
        {
            get { return _advancedTabVisibility; }
            set
            {
                _advancedTabVisibility = value;
                RaisePropertyChanged("AdvancedTabVisibility");
            }
        }

        /// <summary>
        /// Zero-based here but one-based in the file: Load subtracts 1 and Save adds 1, so a stored
        /// "1" becomes 0. The constructor sets this field directly, so no change notice is raised
        /// for it then.
        /// </summary>
        private int _GBXMLImportPriority;

        public int GBXMLImportPriority
        {
            get { return _GBXMLImportPriority; }
            set
            {
                _GBXMLImportPriority = value;
                RaisePropertyChanged("GBXMLImportPriority");
            }
        }

        /// <summary>
        /// Kept as text in the culture's format, e.g. "0,500" under a comma culture; nothing in
        /// this class parses it into a number.
        /// </summary>
        private string _adjacencySeparationTolerance;

        public string AdjacencySeparationTolerance
        {
            get { return _adjacencySeparationTolerance; }
            set
            {
                _adjacencySeparationTolerance = value;
                RaisePropertyChanged("AdjacencySeparationTolerance");
            }
        }

        private string _adjacencyAngularTolerance;

        public string AdjacencyAngularTolerance
        {
            get { return _adjacencyAngularTolerance; }
            set
            {
                _adjacencyAngularTolerance = value;
                RaisePropertyChanged("AdjacencyAngularTolerance");
            }
        }

        private bool _combineBlocksInStoreys;

        public bool CombineBlocksInStoreys
        {
            get { return _combineBlocksInStoreys; }
            set
            {
                _combineBlocksInStoreys = value;
                RaisePropertyChanged("CombineBlocksInStoreys");
            }
        }

        private bool _importGbxmlThermalProperties;

        public bool ImportGbxmlThermalProperties
        {
            get { return _importGbxmlThermalProperties; }
            set
            {
                _importGbxmlThermalProperties = value;
                RaisePropertyChanged("ImportGbxmlThermalProperties");
            }
        }

        private bool _allowOpenManifoldBuildingBlocks;

        public bool AllowOpenManifoldBuildingBlocks
        {
            get { return _allowOpenManifoldBuildingBlocks; }
            set
            {
                _allowOpenManifoldBuildingBlocks = value;
                RaisePropertyChanged("AllowOpenManifoldBuildingBlocks");
            }
        }

        private bool _importGbxmlBlockMode;

        public bool ImportGbxmlBlockMode
        {
            get { return _importGbxmlBlockMode; }
            set
            {
                _importGbxmlBlockMode = value;
                RaisePropertyChanged("ImportGbxmlBlockMode");
            }
        }

        private bool _importGbxmlShadeSurfaces;

        public bool ImportGbxmlShadeSurfaces
        {
            get { return _importGbxmlShadeSurfaces; }
            set
            {
                _importGbxmlShadeSurfaces = value;
                RaisePropertyChanged("ImportGbxmlShadeSurfaces");
            }
        }

        private bool _mergeCoPlanarGbxmlShadeSurfaces;

        public bool MergeCoPlanarGbxmlShadeSurfaces
        {
            get { return _mergeCoPlanarGbxmlShadeSurfaces; }
            set
            {
                _mergeCoPlanarGbxmlShadeSurfaces = value;
                RaisePropertyChanged("MergeCoPlanarGbxmlShadeSurfaces");
            }
        }

        private bool _mergeAllowed = true;
        
        public bool MergeAllowed
        {
            get { return _mergeAllowed; }
            set
            {
                _mergeAllowed = value;
                RaisePropertyChanged("MergeAllowed");
            }
        }

        private bool _mergeHVAC;
        public bool MergeHVAC
        {
            get { return _mergeHVAC; }
            set
            {
                _mergeHVAC = value;
                RaisePropertyChanged("MergeHVAC");
            }
        }

        private bool _mergeAssemblies;

        public bool MergeAssemblies
        {
            get { return _mergeAssemblies; }
            set
            {
                _mergeAssemblies = value;
                RaisePropertyChanged("MergeAssemblies");
            }
        }

        private bool _mergeComponentBlocks;

        public bool MergeComponentBlocks
        {
            get { return _mergeComponentBlocks; }
            set
            {
                _mergeComponentBlocks = value;
                RaisePropertyChanged("MergeComponentBlocks");
            }
        }

        /// <summary>
        /// Zero-based like GBXMLImportPriority: a file value "2" loads as 1, and 1 is saved as "2".
        /// </summary>
        private int _mergeOpeningOption;

        public int MergeOpeningOption
        {
            get { return _mergeOpeningOption; }
            set
            {
                _mergeOpeningOption = value;
                RaisePropertyChanged("MergeOpeningOption");
            }
        }

        private bool _useBuildingElements;
        /// <summary>
        /// Static, so all dialogs share it. It starts true, but each constructor sets
        /// UseBuildingElements to false, which overwrites it, and a later Load reading "True" sets
        /// it back. E.g. before any dialog exists it is true; after new SettingsDialog() it is
        /// false.
        /// </summary>
        public static bool ExportUsingBuildingElements = true;

        public bool UseBuildingElements
        {
            get { return _useBuildingElements; }
            set
            {
                _useBuildingElements = value;
                ExportUsingBuildingElements = value;
                RaisePropertyChanged("UseBuildingElements");
            }
        }

        private ObservableCollection<string> _complexityTypes;
        /// <summary>
        /// Static copy of the complexity index; it stays 0 until the ComplexitySelectedIndex setter
        /// runs, which each constructor does.
        /// </summary>
        public static int ExportComplexity = 0;

        public ObservableCollection<string> ComplexityTypes
        {
            get { return _complexityTypes; } 
            set
            {
                _complexityTypes = value;
                RaisePropertyChanged("ComplexityTypes");
            }
        }

        /// <summary>
        /// No backing field: reads and writes the user setting Complexity directly (default 1),
        /// saves the settings on every set, then mirrors the value into ExportComplexity. The value
        /// indexes ComplexityTypes, so 1 is "Simple with shading surfaces".
        /// </summary>
        public int ComplexitySelectedIndex
        {
            get { return Settings.Default.Complexity; }
            set
            {

                Settings.Default.Complexity = value;
                Settings.Default.Save();
                ExportComplexity = Settings.Default.Complexity;
                RaisePropertyChanged("ComplexitySelectedIndex");
            }
        }

        /// <summary>
        /// Built on each read with the captured separator, e.g. "0,001 to 2,000" under a comma
        /// culture; the bounds match those AdjacencySeparationToleranceRule checks.
        /// </summary>
        public string AdjacencyToleranceTooltip
        {
            get
            {
                return "Enter a number in the range 0" + _decimalSeparator + "001 to 2" + _decimalSeparator + "000";
            }
        }

        /// <summary>
        /// Same pattern, with the 1.0 to 10.0 bounds that AdjacencyAngularToleranceRule checks.
        /// </summary>
        public string AngularToleranceTooltip
        {
            get
            {
                return "Enter a number in the range 1" + _decimalSeparator + "0 to 10" + _decimalSeparator + "0";
            }
        }

        /// <summary>
        /// The separator is read first because the tolerance defaults below are built from it; once
        /// DataContext is set, each default's setter notifies the bindings.
        /// </summary>
        public SettingsDialog()
        {
            _decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            InitializeComponent();
           
            // Points the bindings declared in the XAML at this object's properties.
            DataContext = this;
            
            _GBXMLImportPriority = 0;
            AdjacencySeparationTolerance = "0" + _decimalSeparator + "500";
            AdjacencyAngularTolerance = "1" + _decimalSeparator + "0";
            CombineBlocksInStoreys = true;
            ImportGbxmlThermalProperties = true;
            AllowOpenManifoldBuildingBlocks = true;
            ImportGbxmlBlockMode = true;
            ImportGbxmlShadeSurfaces = true;
            MergeCoPlanarGbxmlShadeSurfaces = true;
            MergeAllowed = true;
            MergeHVAC = true;
            MergeAssemblies = true;
            MergeComponentBlocks = true;
            MergeOpeningOption = 0;
            UseBuildingElements = false;
            // The order of these entries matters: the stored Complexity value is an index into
            // this list, from 0 to 4.
            ComplexityTypes = new ObservableCollection<string>
            {
                "Simple",
                "Simple with shading surfaces",
                "Complex",
                "Complex with shading surfaces",
                "Complex with mullions and shading surfaces"
            };
            // Assigns the setting its own value; the setter still saves the settings, sets
            // ExportComplexity and notifies, so the static matches the saved choice from
            // construction on.
            ComplexitySelectedIndex = Settings.Default.Complexity; 
        }

        /// <summary>
        /// Meant to run after the constructor: values present in the file override the defaults,
        /// and anything absent keeps its current value. If the folder or file is missing nothing
        /// changes; exceptions from XmlDocument.Load on unreadable or malformed XML reach the
        /// caller.
        /// </summary>
        public void Load([NotNull] string folder)
        {
            var fileName = folder + "\\DBXMLSettings.xml";
            if (Directory.Exists(folder) && File.Exists(fileName))
            {
                var settingsDoc = new XmlDocument();
                settingsDoc.Load(fileName);
                // Looks two levels down: each child of the root is a section, and within it each
                // element name picks a property. Section names are ignored, so a key is accepted
                // under any section; unknown names are skipped, and a later duplicate overwrites
                // an earlier one.
                if (settingsDoc.DocumentElement != null)
                    foreach (XmlNode node in settingsDoc.DocumentElement.ChildNodes)
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            switch (childNode.Name)
                            {
                                case "GBXMLImportPriority":
                                    int val;
                                    // A value that does not parse as an integer leaves the
                                    // property unchanged; "3" becomes 2.
                                    if (int.TryParse(childNode.InnerText, out val))
                                    {
                                        GBXMLImportPriority = val - 1;
                                    }
                                    break;

                                case "AdjacencySeparationTolerance":
                                    // Turns the file's "." into the culture separator: "0.500"
                                    // becomes "0,500" under a comma culture and stays as is under
                                    // a "." culture.
                                    AdjacencySeparationTolerance = childNode.InnerText.Replace(".", _decimalSeparator);
                                    break;

                                case "AdjacencyAngularTolerance":
                                    AdjacencyAngularTolerance = childNode.InnerText.Replace(".", _decimalSeparator);
                                    break;

                                case "CombineBlocksInStoreys":
                                    // Only the exact text "True" gives true; "true", "False",
                                    // empty or anything else gives false, unlike the integer
                                    // cases, which keep the old value on bad input.
                                    CombineBlocksInStoreys = childNode.InnerText.Equals("True");
                                    break;

                                // The element names here spell "GBXML" in capitals while the
                                // properties use "Gbxml"; they must match what Save writes, or the
                                // key is skipped without notice.
                                case "ImportGBXMLThermalProperties":
                                    ImportGbxmlThermalProperties = childNode.InnerText.Equals("True");
                                    break;

                                case "AllowOpenManifoldBuildingBlocks":
                                    AllowOpenManifoldBuildingBlocks = childNode.InnerText.Equals("True");
                                    break;

                                case "ImportGBXMLBlockMode":
                                    ImportGbxmlBlockMode = childNode.InnerText.Equals("True");
                                    break;

                                case "ImportGBXMLShadeSurfaces":
                                    ImportGbxmlShadeSurfaces = childNode.InnerText.Equals("True");
                                    break;

                                case "MergeCoPlanarGBXMLShadeSurfaces":
                                    MergeCoPlanarGbxmlShadeSurfaces = childNode.InnerText.Equals("True");
                                    break;

                                case "MergeAllowed":
                                    MergeAllowed = childNode.InnerText.Equals("True");
                                    break;

                                case "MergeHVAC":
                                    MergeHVAC = childNode.InnerText.Equals("True");
                                    break;

                                case "MergeAssemblies":
                                    MergeAssemblies = childNode.InnerText.Equals("True");
                                    break;

                                case "MergeComponentBlocks":
                                    MergeComponentBlocks = childNode.InnerText.Equals("True");
                                    break;

                                case "MergeOpeningOption":
                                    int val2;
                                    if (int.TryParse(childNode.InnerText, out val2))
                                    {
                                        MergeOpeningOption = val2 - 1;
                                    }
                                    break;

                                case "UseBuildingElements":
                                    UseBuildingElements = childNode.InnerText.Equals("True");
                                    break;
                            }
                        }
            }
        }


        /// <summary>
        /// Creates the folder if needed and rewrites DBXMLSettings.xml in full, under a root
        /// Settings element with one section for the import and merge options and a second holding
        /// UseBuildingElements. Complexity and AdvancedTabVisibility are not written here.
        /// </summary>
        public void Save([NotNull] string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            var doc = new XmlDocument();
            var elem = doc.AppendChild(doc.CreateElement("Settings"));
            var db = elem.AppendChild(doc.CreateElement("SyraTix"));
            // Adds 1 to undo the zero-based shift that Load applies, so 0 is written as "1".
            db.AppendChild(doc.CreateElement("GBXMLImportPriority")).InnerText = (GBXMLImportPriority + 1).ToString();
            // Writes the culture separator back as ".", e.g. "0,500" becomes "0.500", so Load can
            // read it under any culture.
            db.AppendChild(doc.CreateElement("AdjacencySeparationTolerance")).InnerText =
                AdjacencySeparationTolerance.Replace(_decimalSeparator, ".");
            db.AppendChild(doc.CreateElement("AdjacencyAngularTolerance")).InnerText =
                AdjacencyAngularTolerance.Replace(_decimalSeparator, ".");
            // Booleans are written as exactly "True" or "False", the only forms that Load's
            // comparison turns back into the same value.
            db.AppendChild(doc.CreateElement("CombineBlocksInStoreys")).InnerText = CombineBlocksInStoreys
                ? "True"
                : "False";
            db.AppendChild(doc.CreateElement("ImportGBXMLThermalProperties")).InnerText =
                ImportGbxmlThermalProperties ? "True" : "False";
            db.AppendChild(doc.CreateElement("AllowOpenManifoldBuildingBlocks")).InnerText =
                AllowOpenManifoldBuildingBlocks ? "True" : "False";
            db.AppendChild(doc.CreateElement("ImportGBXMLBlockMode")).InnerText = ImportGbxmlBlockMode
                ? "True"
                : "False";
            db.AppendChild(doc.CreateElement("ImportGBXMLShadeSurfaces")).InnerText = ImportGbxmlShadeSurfaces
                ? "True"
                : "False";
            db.AppendChild(doc.CreateElement("MergeCoPlanarGBXMLShadeSurfaces")).InnerText =
                MergeCoPlanarGbxmlShadeSurfaces ? "True" : "False";
            db.AppendChild(doc.CreateElement("MergeAllowed")).InnerText = MergeAllowed ? "True" : "False";
            db.AppendChild(doc.CreateElement("MergeHVAC")).InnerText = MergeHVAC ? "True" : "False";
            db.AppendChild(doc.CreateElement("MergeAssemblies")).InnerText = MergeAssemblies ? "True" : "False";
            db.AppendChild(doc.CreateElement("MergeComponentBlocks")).InnerText = MergeComponentBlocks ? "True" : "False";
            db.AppendChild(doc.CreateElement("MergeOpeningOption")).InnerText = (MergeOpeningOption+1).ToString();
            var rvt = elem.AppendChild(doc.CreateElement("Revit"));
            rvt.AppendChild(doc.CreateElement("UseBuildingElements")).InnerText = UseBuildingElements
                ? "True"
                : "False";
            // Same path that Load reads; XmlDocument.Save replaces any existing file.
            doc.Save(folder + "\\DBXMLSettings.xml");
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter calls this even when the value is unchanged. The handler is copied to a
        /// local first, so a subscriber removed between the null check and the call cannot leave a
        /// null to invoke.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Setting DialogResult to true closes a window shown with ShowDialog and makes that call
        /// return true.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
