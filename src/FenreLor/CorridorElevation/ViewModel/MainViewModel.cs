/*
 * Drives a dialog that writes elevation texts at Civil 3D corridor stations. Construction loads
 * the drawing access object, fills the corridor, subassembly, link-code, layer and placement
 * lists, and sets default text height, offset and station frequency. When the user confirms,
 * ExecuteRoadToElevation validates the settings and, if asked, has CivilDBAccess delete objects by
 * its xdata app name. It then resets and optionally regenerates each selected corridor's region
 * stations, rebuilds the corridor, and writes one text per calculated point of the selected
 * subassemblies at each station that has an applied assembly. The bound commands only change which
 * list items are selected.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using FenreLor.Core.BaseVM;
using FenreLor.Core.CivilWrappers;
using FenreLor.Core.Commands;
using FenreLor.Core.Helpers;
using FenreLor.CorridorElevation.Model;
using FenreLor.CorridorElevation.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Input;
using WelroNo.UI;

namespace FenreLor.CorridorElevation.ViewModel
{
    public class MainViewModel : BaseViewModel
    {
        #region Fileds
        private const string appName = "Jalnelor Corridor Elevation";
        /// <summary>
        /// Set once by InitDialog and exposed read-only; the list loaders and the xdata erase all
        /// go through it, so it must be assigned before any of them run.
        /// </summary>
        private CivilDBAccess _civilDBAccess;
        private string _title;
        private ObservableCollection<CivilCorridor> _corridorList;
        private ObservableCollection<CivilSubAssembly> _subAssemblyList;
        private ObservableCollection<CorridorSectionType> _corridorSectionTypesList;
        private string _selectedIncludeLink;
        private ObservableCollection<string> _includeCivilLinkCodes;
        private string _selectedExcludeLink;
        private ObservableCollection<string> _excludeCivilLinkCodes;
        private int _currentLayerIndex;
        private string _currentLayer;
        private ObservableCollection<string> _layerNames;
        private double _textHeight;
        private double _textOffset;
        private bool _useUserOffset;
        private double _frequency;
        /// <summary>
        /// Each command field stays null until its property is first read; the getter then creates
        /// one RelayCommand and hands out that same instance afterwards.
        /// </summary>
        private RelayCommand dialogOkCMD;
        private RelayCommand dialogCloseCMD;
        private RelayCommand corridorSelectionChengedCMD;
        private RelayCommand corridorSubAssembliesSelectAllCMD;
        private RelayCommand corridorSubAssembliesUnSelectAllCMD;
        private RelayCommand corridorSelectAllCMD;
        private RelayCommand corridorUnSelectAllCMD;
        private RelayCommand textPlacmentDefaultCMD;
        private RelayCommand textPlacmentAllCMD;
        private RelayCommand textPlacmentNoneCMD;

        #endregion

        #region CTOR
        public MainViewModel()
        {
            Title = appName;
            // All loading happens in the constructor, and GetAllLayers reads MdiActiveDocument's
            // database, so the view model needs an active document when it is built.
            InitDialog();
        }
        #endregion

        #region Propreties

        public CivilDBAccess CivilDBAccess { get => _civilDBAccess; }
        public string Title { get => _title; set => _title = value; }
        public ObservableCollection<CivilCorridor> CorridorList { get => _corridorList; set => _corridorList = value; }
        public ObservableCollection<CivilSubAssembly> SubAssemblyList { get => _subAssemblyList; set => _subAssemblyList = value; }
        public ObservableCollection<CorridorSectionType> CorridorSectionTypesList { get => _corridorSectionTypesList; set => _corridorSectionTypesList = value; }
        public string SelectedIncludeLink { get => _selectedIncludeLink; set => _selectedIncludeLink = value; }
        public ObservableCollection<string> IncludeCivilLinkCodes { get => _includeCivilLinkCodes; set => _includeCivilLinkCodes = value; }
        public string SelectedExcludeLink { get => _selectedExcludeLink; set => _selectedExcludeLink = value; }
        public ObservableCollection<string> ExcludeCivilLinkCodes { get => _excludeCivilLinkCodes; set => _excludeCivilLinkCodes = value; }
        public int CurrentLayerIndex { get => _currentLayerIndex; set => _currentLayerIndex = value; }
        public string CurrentLayer { get => _currentLayer; set => _currentLayer = value; }
        public ObservableCollection<string> LayerNames { get => _layerNames; set => _layerNames = value; }
        public double TextHeight { get => _textHeight; set => _textHeight = value; }
        public double TextOffset { get => _textOffset; set => _textOffset = value; }
        public bool UseUserOffset { get => _useUserOffset; set => _useUserOffset = value; }
        public double Frequency { get => _frequency; set => _frequency = value; }
        /// <summary>
        /// ExecuteRoadToElevation erases earlier texts only when this Value is exactly the string
        /// "True"; any other value keeps them.
        /// </summary>
        public Property IsErasePreviousElevations { get; set; }
        #endregion

        #region Commands and CMD methods
        private void InitDialog()
        {
            // Assigned first because the corridor and subassembly loaders read it through the
            // CivilDBAccess property.
            this._civilDBAccess = CivilDBAccess.LoadCurrentCivilDBAccess();
            UpdateCorridorsList();
            UpdateSubAssembliesList();
            GetLinkCodes();
            GetAllLayers();
            SetTextPlacmentTypes();
            // These defaults clear ValidateCommandArg's 0.000001 thresholds; with Frequency 50,
            // CreateAdditionalStations places stations at the multiples of 50 inside each region.
            CurrentLayerIndex = 0;
            TextHeight = 0.1;
            TextOffset = 2;
            Frequency = 50;
            IsErasePreviousElevations = new Property("True", "Erase Previous Elevations");
        }
        /// <summary>
        /// Builds one string of the failed checks, separated by newlines, and returns an empty
        /// string when all pass. The list checks only require the lists to have items, not selected
        /// ones. The 0.000001 thresholds reject zero and negatives, and rejecting a zero Frequency
        /// keeps CreateAdditionalStations' loop from standing still.
        /// </summary>
        private string ValidateCommandArg()
        {
            string err = "";
            if (CorridorList == null || CorridorList.Count() == 0)
            {
                err += "Select corridor";
            }
            if (SubAssemblyList == null || SubAssemblyList.Count() == 0)
            {
                err += "\nat least 1 SubAssembly is requered to execute the command.";
            }
            if (CorridorSectionTypesList == null || CorridorSectionTypesList.Count() == 0)
            {
                err += "\nSelect at least 1 text placment";
            }
            if (TextHeight < 0.000001)
            {
                err += "\nText height must be greater then 0";
            }
            if (TextOffset < 0.000001)
            {
                err += "\nText offset must be greater then 0";
            }
            if (Frequency < 0.000001)
            {
                err += "\nFrequency must be greater then 0";
            }
            return err;
        }
        /// <summary>
        /// Runs the export for every selected corridor. With no placement entry selected it returns
        /// at once without any message; otherwise an invalid setting shows the error text and
        /// nothing in the drawing changes.
        /// </summary>
        private void ExecuteRoadToElevation()
        {
            // Either placement entry turns on createSections, so section texts are written
            // whenever the run gets this far; only the second entry also sets
            // createAlignmentStations. With section only, texts go at each region's existing
            // stations; with the second, frequency stations are added first and texts go at all of
            // them.
            bool createSections = false;
            bool createAlignmentStations = false;
            if (CorridorSectionTypesList.Where(a => a.IsSelected).Count() > 0)
            {
                // Entries are found by the exact names given in SetTextPlacmentTypes; First throws
                // if one of these strings stops matching.
                CorridorSectionType sectionOnly = CorridorSectionTypesList.Where(a => a.Name == "On Corridor Section Only (Z, Station, Offset).").First();
                if (sectionOnly.IsSelected == true)
                {
                    createSections = true;
                }
                CorridorSectionType sectionAndStations = CorridorSectionTypesList.Where(a => a.Name == "On Both, Corridor Section and Alignment Stations.").First();
                if (sectionAndStations.IsSelected == true)
                {
                    createSections = true;
                    createAlignmentStations = true;
                }
                // Validation comes after the flags are read but before any erase, lock or
                // transaction, so a rejected run leaves the drawing untouched.
                string str = ValidateCommandArg();
                if (str != "")
                {
                    Message(str);
                }
                else
                {
                    // The previous elevation texts, known by their xdata, go before new ones are written.
                    if (IsErasePreviousElevations.Value == "True")
                        CivilDBAccess.DeleteByXData("CivilDB_Draw_Collection_Collect_Order", new List<string>());
                    // The document lock covers every write below; a single transaction spans all
                    // selected corridors, so an exception on any of them aborts the whole batch.
                    using (DocumentLock acLckDoc = Core.Helpers.Application.DocumentManager.MdiActiveDocument.LockDocument())
                    using (Transaction tr = Core.Helpers.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // One buffer is built per run and passed to every new text; its app
                            // name is the one given to DeleteByXData above, which is how a later
                            // run finds these texts to erase them.
                            ResultBuffer resultBufferXData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "CivilDB_Draw_Collection_Collect_Order"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "6_451_730_0_0"));
                            foreach (CivilCorridor itemCorridor in CorridorList)
                            {
                                if (itemCorridor.IsSelected)
                                {
                                    // Opened for write because its baseline regions' stations are
                                    // changed and the corridor is rebuilt below.
                                    Corridor oCorridor = (Corridor)tr.GetObject(itemCorridor.ObjectId, OpenMode.ForWrite);
                                    foreach (Baseline oBaseline in oCorridor.Baselines)
                                    {
                                        // Baselines without an alignment are skipped here and in
                                        // the section pass, since the frequency stations and the
                                        // text angle both come from the alignment.
                                        if (oBaseline.AlignmentId != ObjectId.Null)
                                        {
                                            foreach (BaselineRegion itemBaselineRegion in oBaseline.BaselineRegions)
                                            {
                                                // Extra stations left by an earlier run are removed
                                                // first, so regions hold only their own stations
                                                // plus, with the second placement entry, the new
                                                // frequency stations.
                                                RemoveAdditionalStations(itemBaselineRegion);
                                                if (createAlignmentStations == true)
                                                {
                                                    CreateAdditionalStations(itemBaselineRegion, oBaseline);
                                                }
                                                PrintStationsList(itemBaselineRegion);
                                            }
                                            Core.Helpers.Application.DocumentManager.MdiActiveDocument.TransactionManager.QueueForGraphicsFlush();
                                        }
                                    }
                                    // Rebuilt before the section pass so the applied assemblies
                                    // read there reflect the stations just removed or added.
                                    oCorridor.Rebuild();
                                    if (createSections == true)
                                    {
                                        foreach (Baseline oBaseline in oCorridor.Baselines)
                                        {
                                            if (oBaseline.AlignmentId != ObjectId.Null)
                                            {
                                                Alignment oAlignment = (Alignment)tr.GetObject(oBaseline.AlignmentId, OpenMode.ForRead);
                                                foreach (BaselineRegion itemBaselineRegion in oBaseline.BaselineRegions)
                                                {
                                                    // Every sorted station of the region gets texts,
                                                    // whether original or just added; a station where
                                                    // GetAppliedAssemblyAtStation returns null is
                                                    // skipped.
                                                    foreach (double station in itemBaselineRegion.SortedStations())
                                                    {
                                                        AppliedAssembly oAppliedAssembly = oBaseline.GetAppliedAssemblyAtStation(station);
                                                        if (oAppliedAssembly != null)
                                                        {
                                                            CreateNewSectionText(oAlignment, oBaseline, oAppliedAssembly, station, resultBufferXData);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A single commit after all corridors. On an exception the catch
                            // aborts everything, including the texts AddText committed in its
                            // nested transactions, and shows the exception message in an alert.
                            tr.Commit();
                        }
                        catch (System.Exception ex)
                        {
                            tr.Abort();
                            Core.Helpers.Application.ShowAlertDialog($"The Autocad application Error in method 'ExecuteRoadToElevation()': \n{ex.Message}");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Matches by name only: true when some selected list entry has this subassembly's name,
        /// false for unselected or unlisted names.
        /// </summary>
        private bool CheckSubList(string cSubName)
        {
            return this.SubAssemblyList.Where(a => a.IsSelected).Any(x => x.Name == cSubName);
        }
        private bool bPave(CalculatedLink oLink1, string cIncLink, string cExcLink)
        {
            if (IncludeCivilLinkCodes != null && IncludeCivilLinkCodes.Count() > 0 && cIncLink != "<No Link>")
            {
                if (oLink1.CodeName != cIncLink)
                {
                    return false;
                }
            }
            if (ExcludeCivilLinkCodes != null && ExcludeCivilLinkCodes.Count() > 1 && cExcLink != "<No Link>")
            {
                if (oLink1.CodeName == cExcLink)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Stores the station from sectionPoint.X, the offset made positive and rounded to a whole
        /// number, and the world Z rounded to two places; an offset of −3.6 becomes 4 and a Z of
        /// 101.237 becomes 101.24.
        /// </summary>
        private void AddPoint(Point3d worldPoint, Point3d sectionPoint, ref List<OffsetPoint> offsetPointsList)
        {
            offsetPointsList.Add(new OffsetPoint(sectionPoint.X, Math.Round(Math.Abs(sectionPoint.Y)), Math.Round(worldPoint.Z, 2)));
        }
        /// <summary>
        /// Writes one text per calculated point of each applied subassembly whose name is selected,
        /// all sharing the station's alignment angle. offsetPointsList grows by one entry per
        /// point, and each text takes the entry just appended.
        /// </summary>
        private void CreateNewSectionText(Alignment oAlignment, Baseline oBaseline, AppliedAssembly oAppliedAssembly, double currentAppliedAssemblyStation, ResultBuffer resultBufferXData)
        {
            List<OffsetPoint> offsetPointsList = new List<OffsetPoint>();
            double[] vs;
            double x, y, textAngle;
            // Only the angle is taken from the alignment; each text's position comes from its own
            // point's world X and Y.
            vs = GetAlingmentStationXYA(oAlignment, currentAppliedAssemblyStation);
            textAngle = vs[2];
            foreach (AppliedSubassembly oAppliedSubassembly in oAppliedAssembly.GetAppliedSubassemblies())
            {
                // ObjectId.GetObject opens through the top transaction, here the one started in
                // ExecuteRoadToElevation.
                Autodesk.Civil.DatabaseServices.Subassembly oSubassembly = (Autodesk.Civil.DatabaseServices.Subassembly)oAppliedSubassembly.SubassemblyId.GetObject(OpenMode.ForRead);
                if (CheckSubList(oSubassembly.Name))
                {
                    foreach (CalculatedPoint oPoint in oAppliedSubassembly.Points)
                    {
                        AddPoint(oPoint.XYZ, oPoint.StationOffsetElevationToBaseline, ref offsetPointsList);
                        x = oPoint.XYZ.X;
                        y = oPoint.XYZ.Y;
                        double newY;
                        // With UseUserOffset the text moves up by TextOffset in world Y; otherwise
                        // by sin(angle) × TextHeight, so an angle of π/2 with height 0.1 lifts it
                        // 0.1 and an angle of 0 not at all. X is never shifted.
                        if (UseUserOffset == true)
                        {
                            newY = y + TextOffset;
                        }
                        else
                        {
                            newY = y + Math.Sin(textAngle) * TextHeight;
                        }
                        AddText(x, newY, offsetPointsList[offsetPointsList.Count - 1], textAngle, resultBufferXData);
                    }
                }
            }
        }
        private void RemoveAdditionalStations(BaselineRegion oBaselineRegion)
        {
            foreach (double station in oBaselineRegion.GetAdditionalStations())
            {
                oBaselineRegion.DeleteStation(station);
            }
        }
        /// <summary>
        /// The remainder is kept between 0 and the frequency, so a negative start station also
        /// steps to its next multiple.
        /// </summary>
        private double CalculateFreqReminder(double station, double freqency)
        {
            // Worked through: station −30 with frequency 50 gives −30 % 50 = −30, then 20 % 50 =
            // 20; station 120 gives 20, then 70 % 50 = 20. A frequency of 0 would give NaN, which
            // validation rules out before this runs.
            return ((station % freqency) + freqency) % freqency;
        }
        private void PrintStationsList(BaselineRegion oBaselineRegion)
        {
            string s = "";
            foreach (double item in oBaselineRegion.SortedStations())
            {
                if (s != "")
                {
                    s += ",";
                }
                s += item.ToString();
            }
        }
        /// <summary>
        /// Adds the region's end station and every multiple of Frequency from its start to its end,
        /// all rounded to whole numbers. Start 120, end 330 and Frequency 50 give 330, 150, 200,
        /// 250 and 300.
        /// </summary>
        private void CreateAdditionalStations(BaselineRegion oBaselineRegion, Baseline oBaseline)
        {
            List<double> doubleList = new List<double>();
            // The end goes in first, so it is added even when it is not a multiple of Frequency.
            doubleList.Add(Math.Round(oBaselineRegion.EndStation));
            // f becomes the distance to the next multiple: start 120 leaves remainder 20, so f is
            // 30 and the first station is 150. A start already on a multiple, such as 100, keeps f
            // at 0 and starts at 100 itself.
            double f = CalculateFreqReminder(oBaselineRegion.StartStation, Frequency);
            if (f != 0)
            {
                f = Frequency - f;
            }
            // i stays unrounded while stepping, so a start of 120.4 steps through about 150, 200
            // and so on; only the stored values are rounded.
            for (double i = oBaselineRegion.StartStation + f; i <= oBaselineRegion.EndStation; i = i + Frequency)
            {
                doubleList.Add(Math.Round(i));
            }
            foreach (double station in doubleList)
            {
                oBaselineRegion.AddStation(station, "");
            }
        }
        /// <summary>
        /// Returns the alignment's X and Y at the station and a text angle taken from the short
        /// line that crosses the alignment there.
        /// </summary>
        private double[] GetAlingmentStationXYA(Alignment oAlignment, double distance)
        {
            double[] result = new double[3];
            double x = 0, y = 0;
            double x00 = 0, y00 = 0;
            double x11 = 0, y11 = 0;
            // Offsets −0.5 and +0.5 give two points one unit apart on either side of the alignment
            // at this station.
            oAlignment.PointLocation(distance, 0, ref x, ref y);
            oAlignment.PointLocation(distance, -0.5, ref x00, ref y00);
            oAlignment.PointLocation(distance, +0.5, ref x11, ref y11);
            double dx_textAngle;
            double dy_textAngle;
            // The vector runs from the lower of the two points to the higher, so dy is never
            // negative and the angle computed below stays between 0 and π.
            if (y00 > y11)
            {
                dx_textAngle = x00 - x11;
                dy_textAngle = y00 - y11;
            }
            else
            {
                dx_textAngle = x11 - x00;
                dy_textAngle = y11 - y00;
            }
            // π/2 − Atan2(dx, dy) is the vector's direction measured from +X. For an alignment
            // running along +X the two points differ only in Y, giving dx = 0, dy = 1, Atan2(0, 1)
            // = 0 and an angle of π/2.
            double textAngle = (Math.PI / 2) - Math.Atan2(dx_textAngle, dy_textAngle);
            result[0] = x;
            result[1] = y;
            result[2] = textAngle;
            return result;
        }
        /// <summary>
        /// Adds one DBText to model space showing ofsetPoint_Z's Z, rotated by textAngle, with its
        /// center-top point at (dx, dy, 0) and resultBuffer as xdata. It opens and commits its own
        /// transaction for each text.
        /// </summary>
        private void AddText(double dx, double dy, OffsetPoint ofsetPoint_Z, double textAngle, ResultBuffer resultBuffer)
        {
            BlockTable blockTable;
            BlockTableRecord btr;
            Database currentDatabase = Core.Helpers.Application.DocumentManager.MdiActiveDocument.Database;
            // Started while ExecuteRoadToElevation's transaction is open on the same manager, so
            // it nests inside it and its changes only last if the outer one commits.
            using (Transaction acTrans = Core.Helpers.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                blockTable = (BlockTable)acTrans.GetObject(currentDatabase.BlockTableId, OpenMode.ForRead);
                btr = (BlockTableRecord)acTrans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                RegAppTable regAppTable = (RegAppTable)acTrans.GetObject(currentDatabase.RegAppTableId, OpenMode.ForRead);
                // The app name must be registered before xdata naming it can be attached; the
                // table is upgraded to write only the first time a drawing lacks the name.
                if (!regAppTable.Has("CivilDB_Draw_Collection_Collect_Order"))
                {
                    regAppTable.UpgradeOpen();
                    RegAppTableRecord regAppTableRecord = new RegAppTableRecord();
                    regAppTableRecord.Name = "CivilDB_Draw_Collection_Collect_Order";
                    regAppTable.Add(regAppTableRecord);
                    acTrans.AddNewlyCreatedDBObject(regAppTableRecord, true);
                }


                DBText dBText = new DBText();
                dBText.SetDatabaseDefaults();
                // Two decimals always show: a Z of 101.2 becomes "101.20".
                dBText.TextString = Math.Round(ofsetPoint_Z.Z, 2).ToString("F2");
                // The text is built at the origin; with center-top justification AdjustAlignment
                // recomputes its geometry around the alignment point, which the displacement below
                // then moves onto the target point.
                dBText.Position = new Point3d(0, 0, 0);
                dBText.Height = this.TextHeight;
                dBText.HorizontalMode = TextHorizontalMode.TextCenter;
                dBText.VerticalMode = TextVerticalMode.TextTop;
                dBText.AlignmentPoint = dBText.Position;
                dBText.AdjustAlignment(currentDatabase);
                dBText.Rotation = textAngle;
                ObjectId objectId = btr.AppendEntity(dBText);
                acTrans.AddNewlyCreatedDBObject(dBText, true);
                // Attached after AppendEntity, once the text is in the database and the app name
                // is registered.
                dBText.XData = resultBuffer;
                dBText.Layer = CurrentLayer;
                // The displacement is the vector from the alignment point to the target: an
                // alignment point at the origin and a target of (500, 200) shift the text by (500,
                // 200, 0).
                if (objectId != ObjectId.Null)
                {
                    dBText.TransformBy(Matrix3d.Displacement(dBText.AlignmentPoint.GetVectorTo(new Point3d(dx, dy, 0))));
                }
                acTrans.Commit();
            }
        }
        /// <summary>
        /// Only OK on the confirmation runs the export; cancelling or closing the window leaves the
        /// drawing as it is.
        /// </summary>
        private void DialogOk()
        {
            if (Message($"The Command 'Corridor to Elevation' is about to erase all previous elevations created on {CurrentLayer} layer.\nWould you like to continue the command?") == DialogResult.Cancel)
            {
            }
            else
            {
                ExecuteRoadToElevation();
            }
        }
        private void DialogClose()
        {
            new CommandSetter("Cleanup ^C^C^C").SendCommand();
        }
        private Dictionary<string, string> GetObjectProperties(object obj)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            foreach (PropertyInfo propertyInfo in obj.GetType().GetProperties())
            {
                try
                {
                    string value = propertyInfo.GetValue(obj, null) == null ? "" : propertyInfo.GetValue(obj, null).ToString();
                    properties.Add(propertyInfo.Name, value);
                }
                catch
                {

                }
            }
            return properties;
        }
        private string GetObjectPropertiesPlot(Dictionary<string, string> dic)
        {
            string str = "";
            foreach (string item in dic.Keys)
            {
                str = str + item + " : " + dic[item] + "\n";
            }
            return str;
        }
        /// <summary>
        /// Shows str in a modal MessageView and turns the window's result into a DialogResult.
        /// </summary>
        private DialogResult Message(string str)
        {
            var viewModel = new MessageViewModel(str);
            var window = new MessageView()
            {
                DataContext = viewModel
            };
            // The handler removes itself before closing the window, so the view model's event no
            // longer refers to it afterwards.
            EventHandler handler = null;
            handler = delegate
            {
                viewModel.RequestClose -= handler;
                window.Close();
            };
            viewModel.RequestClose += handler;
            // Only a true result from ShowDialog maps to OK; false or null map to Cancel.
            return window.ShowDialog() == true ? DialogResult.OK : DialogResult.Cancel;
        }
        /// <summary>
        /// These two names are the keys every lookup in the class passes to First; the first entry
        /// starts selected, the second not.
        /// </summary>
        private void SetTextPlacmentTypes()
        {
            CorridorSectionTypesList = new ObservableCollection<CorridorSectionType>();
            CorridorSectionTypesList.Add(new CorridorSectionType("On Corridor Section Only (Z, Station, Offset).", true));
            CorridorSectionTypesList.Add(new CorridorSectionType("On Both, Corridor Section and Alignment Stations.", false));
        }
        private void GetAllLayers()
        {
            // Get the current document and database, and start a transaction
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl;
                acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                LayerNames = new ObservableCollection<String>();
                foreach (ObjectId acObjId in acLyrTbl)
                {
                    LayerTableRecord acLyrTblRec;
                    acLyrTblRec = acTrans.GetObject(acObjId, OpenMode.ForRead) as LayerTableRecord;
                    // Contains is a case-sensitive substring test, so a layer with MINING_
                    // anywhere in its name is left out of the list.
                    if (!acLyrTblRec.Name.Contains("MINING_"))
                    {
                        LayerNames.Add(acLyrTblRec.Name);
                    }
                }
            }
        }
        private void UpdateCorridorsList()
        {
            List<CivilCorridor> civilCorridors = CivilDBAccess.GetCorridors();
            CorridorList = new ObservableCollection<CivilCorridor>(civilCorridors);
        }
        /// <summary>
        /// Starts from the subassemblies CivilDBAccess returns, then adds an unselected entry for
        /// each definition whose name isn't listed yet, so a definition never adds a name already
        /// present; those added entries keep a default ObjectId.
        /// </summary>
        private void UpdateSubAssembliesList()
        {

            List<CivilSubAssembly> civilSubassemblies = this.CivilDBAccess.GetSubassemblies();
            SubAssemblyList = new ObservableCollection<CivilSubAssembly>(civilSubassemblies);
            List<Autodesk.Civil.DatabaseServices.Subassembly> subAssDefs = CivilDBAccess.GetSubassemblyDefinitions();
            foreach (Autodesk.Civil.DatabaseServices.Subassembly subAssDef in subAssDefs)
            {
                if (!SubAssemblyList.Any(x => x.Name == subAssDef.Name))
                {
                    SubAssemblyList.Add(new CivilSubAssembly() { Name = subAssDef.Name, IsSelected = false });
                }
            }
        }
        private void CheckAllSubAssemblies()
        {
            // Only entries whose value actually changes are touched; ToList gives List.ForEach to
            // set them.
            SubAssemblyList.Where(a => !a.IsSelected).ToList().ForEach(x => x.IsSelected = true);
        }
        private void CheckAllCorridors()
        {
            CorridorList.Where(a => !a.IsSelected).ToList().ForEach(x => x.IsSelected = true);
        }
        private void UnCheckAllSubAssemblies()
        {
            SubAssemblyList.Where(a => a.IsSelected).ToList().ForEach(x => x.IsSelected = false);
        }
        private void UnCheckAllCorridors()
        {
            CorridorList.Where(a => a.IsSelected).ToList().ForEach(x => x.IsSelected = false);
        }
        /// <summary>
        /// Both link lists begin with the "&lt;No Link&gt;" entry and then get every item
        /// StringToList yields from the property's value, in the same order.
        /// </summary>
        private void GetLinkCodes()
        {
            var property = new Property("Values", "Link Codes");
            property.Value = "<No Link>";
            IncludeCivilLinkCodes = new ObservableCollection<string>(new List<string>() { "<No Link>" });
            // This constructor copies Include's items at this moment, so the loop below has to add
            // each code to both lists.
            ExcludeCivilLinkCodes = new ObservableCollection<string>(IncludeCivilLinkCodes);
            var CodeList = property.Value.StringToList();
            foreach (var item in CodeList)
            {
                IncludeCivilLinkCodes.Add(item);
                ExcludeCivilLinkCodes.Add(item);
            }
        }
        /// <summary>
        /// Resets to the default preset: selects the section-only entry, clears every corridor and
        /// subassembly selection, then reselects the first subassembly named SR_TITLE_03 if one
        /// exists. The other placement entry keeps its current state.
        /// </summary>
        private void CheckDefaultTextPlacment()
        {
            if (CorridorSectionTypesList == null)
            {
                return;
            }
            var index = CorridorSectionTypesList.IndexOf(CorridorSectionTypesList.Where(a => a.Name == "On Corridor Section Only (Z, Station, Offset).").First());
            CorridorSectionTypesList[index].IsSelected = true;
            CorridorList.ToList().ForEach(x => x.IsSelected = false);
            // ssItem is a deferred query run after the clearing below; since the clearing changes
            // only IsSelected, it still finds the entries with that name.
            var ssItem = SubAssemblyList.Where(a => a.Name == "SR_TITLE_03");
            SubAssemblyList.ToList().ForEach(x => x.IsSelected = false);
            if (ssItem != null && ssItem.Count() > 0)
            {
                SubAssemblyList.Where(x => x == ssItem.First()).First().IsSelected = true;
            }
        }
        /// <summary>
        /// Same reset as the default preset, but it selects the entry that also adds frequency
        /// stations; the section-only entry keeps its state, and either being selected makes
        /// ExecuteRoadToElevation write section texts.
        /// </summary>
        private void CheckAllTextPlacment()
        {
            if (CorridorSectionTypesList == null)
            {
                return;
            }
            var index = CorridorSectionTypesList.IndexOf(CorridorSectionTypesList.Where(a => a.Name == "On Both, Corridor Section and Alignment Stations.").First());
            CorridorSectionTypesList[index].IsSelected = true;
            CorridorList.ToList().ForEach(x => x.IsSelected = false);
            var ssItem = SubAssemblyList.Where(a => a.Name == "SR_TITLE_03");
            SubAssemblyList.ToList().ForEach(x => x.IsSelected = false);
            if (ssItem != null && ssItem.Count() > 0)
            {
                SubAssemblyList.Where(x => x == ssItem.First()).First().IsSelected = true;
            }
        }
        /// <summary>
        /// With both entries cleared, ExecuteRoadToElevation returns at its first check without
        /// writing or showing anything.
        /// </summary>
        private void UnCheckAllTextPlacment()
        {
            if (CorridorSectionTypesList == null)
            {
                return;
            }
            var index = CorridorSectionTypesList.IndexOf(CorridorSectionTypesList.Where(a => a.Name == "On Corridor Section Only (Z, Station, Offset).").First());
            CorridorSectionTypesList[index].IsSelected = false;
            index = CorridorSectionTypesList.IndexOf(CorridorSectionTypesList.Where(a => a.Name == "On Both, Corridor Section and Alignment Stations.").First());
            CorridorSectionTypesList[index].IsSelected = false;
        }
        #endregion

        #region Commands

        public ICommand DialogOkCMD
        {
            get
            {
                if (dialogOkCMD == null)
                {
                    // The lambda ignores its parameter, since DialogOk takes none.
                    dialogOkCMD = new RelayCommand(x => DialogOk());
                }
                return dialogOkCMD;
            }
        }
        public ICommand DialogCloseCMD
        {
            get
            {
                if (dialogCloseCMD == null)
                {
                    dialogCloseCMD = new RelayCommand(x => DialogClose());
                }
                return dialogCloseCMD;
            }
        }
        public ICommand CorridorSelectionChengedCMD
        {
            get
            {
                if (corridorSelectionChengedCMD == null)
                {
                    corridorSelectionChengedCMD = new RelayCommand(x => CorridorSelectionChenged());
                }
                return corridorSelectionChengedCMD;
            }
        }
        /// <summary>
        /// Holds the flip state for CorridorSelectionChenged; it lives as long as the view model,
        /// so the value alternates between calls.
        /// </summary>
        Property toggle = new Property("Temp", "Temp");
        private void CorridorSelectionChenged()
        {
            // Any value other than "True" becomes "True", so the first call's result depends on
            // the value the Property constructor gave it; the new value is then shown in a modal
            // MessageView1.
            if (toggle.Value == "True")
            {
                toggle.Value = "False";
            }
            else
            {
                toggle.Value = "True";
            }
            var viewModel = new MessageViewModel(toggle.PropertyToString());
            var window = new MessageView1()
            {
                DataContext = viewModel
            };
            window.ShowDialog();
        }
        public ICommand CorridorSubAssembliesSelectAllCMD
        {
            get
            {
                if (corridorSubAssembliesSelectAllCMD == null)
                {
                    corridorSubAssembliesSelectAllCMD = new RelayCommand(x => CheckAllSubAssemblies());
                }
                return corridorSubAssembliesSelectAllCMD;
            }
        }
        private void CorridorSubAssembliesSelectAll()
        {
            CheckAllSubAssemblies();
        }
        public ICommand CorridorSubAssembliesUnSelectAllCMD
        {
            get
            {
                if (corridorSubAssembliesUnSelectAllCMD == null)
                {
                    corridorSubAssembliesUnSelectAllCMD = new RelayCommand(x => UnCheckAllSubAssemblies());
                }
                return corridorSubAssembliesUnSelectAllCMD;
            }
        }
        private void CorridorSubAssembliesUnSelectAll()
        {
            UnCheckAllSubAssemblies();
        }
        public ICommand CorridorSelectAllCMD
        {
            get
            {
                if (corridorSelectAllCMD == null)
                {
                    corridorSelectAllCMD = new RelayCommand(x => CheckAllCorridors());
                }
                return corridorSelectAllCMD;
            }
        }
        private void CorridorSelectAll()
        {
            CheckAllCorridors();
        }
        public ICommand CorridorUnSelectAllCMD
        {
            get
            {
                if (corridorUnSelectAllCMD == null)
                {
                    corridorUnSelectAllCMD = new RelayCommand(x => UnCheckAllCorridors());
                }
                return corridorUnSelectAllCMD;
            }
        }
        private void CorridorUnSelectAll()
        {
            UnCheckAllCorridors();
        }
        public ICommand TextPlacmentDefaultCMD
        {
            get
            {
                if (textPlacmentDefaultCMD == null)
                {
                    textPlacmentDefaultCMD = new RelayCommand(x => CheckDefaultTextPlacment());
                }
                return textPlacmentDefaultCMD;
            }

        }
        public ICommand TextPlacmentAllCMD
        {
            get
            {
                if (textPlacmentAllCMD == null)
                {
                    textPlacmentAllCMD = new RelayCommand(x => CheckAllTextPlacment());
                }
                return textPlacmentAllCMD;
            }
        }
        public ICommand TextPlacmentNoneCMD
        {
            get
            {
                if (textPlacmentNoneCMD == null)
                {
                    textPlacmentNoneCMD = new RelayCommand(x => UnCheckAllTextPlacment());
                }
                return textPlacmentNoneCMD;
            }
        }
        #endregion
    }
}
