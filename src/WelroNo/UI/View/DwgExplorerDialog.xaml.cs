/*
 * A WPF palette control for AutoCAD shows drawing libraries in a tree and lists the .dwg, .dxf and
 * .dws files of the selected folder with previews. Root libraries are read from the main ini
 * beside the assembly the first time the control becomes visible. Subfolders are loaded only when
 * a node is expanded, and the node's Tag of 1 or 2 records how it was found. Selecting a node
 * fills _cacheList, which the filter narrows and the zoom buttons redraw. A double-click stores
 * the block's path, layer and colour in static fields, which the Lisp function GetDWXNargs returns
 * later.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using WelroNo.UI.Model;
using WelroNo.UI.ViewModel;
using WelroNo.Utils;
using System.Windows.Input;
using System.Windows;
using System.CodeDom.Compiler;
using System.Windows.Media.Animation;
using Autodesk.AutoCAD.DatabaseServices;
using Exception = System.Exception;

namespace WelroNo.UI.View
{
    public partial class DwgExplorerDialog : UserControl
    {
        /// <summary>
        /// The patterns are applied one at a time, so an unsorted list has all .dwg files first,
        /// then .dxf, then .dws. The same patterns feed the block count shown in node headers.
        /// </summary>
        public string[] filesOfType = new string[3] { "*.dwg", "*.dxf", "*.dws" };
        /// <summary>
        /// Marks a library root. The copy beside the assembly lists the top-level libraries that
        /// are loaded on first show and that RemoveLibrary_Click writes back to.
        /// </summary>
        public string mainINIname = "ElritiaLibList.ini";
        /// <summary>
        /// The ini file looked for in a folder when that folder has no main ini.
        /// </summary>
        public string subINIname = "ElritiaSubLib.ini";


        public DirectoryInfo assemblyDir;
        /// <summary>
        /// Holds every block of the selected folder. The filter always narrows from this list and
        /// never from what the list view shows, so a wider filter can bring hidden blocks back.
        /// </summary>
        public List<DwgBlock> _cacheList;

        /// <summary>
        /// True while the list view shows a filtered subset of _cacheList rather than all of it.
        /// </summary>
        public bool isActiveFilter = false;
        /// <summary>
        /// Static, so every instance shares it. EditLibrary_Click sets it to the selected node
        /// before its dialog opens, and EditLibraryInTreeView reads it and then clears it.
        /// </summary>
        public static TreeViewItem CurrentEditedLibrary = null;
        public DwgBlock curItemGlobal;
        private double j;
        private double k;
        private const double imageRatioHeight = 1;
        /// <summary>
        /// These static values are written by a list double-click and read by GetDWXNargs. Until
        /// the first double-click they stay empty strings.
        /// </summary>
        private static string pathArg = string.Empty;
        private static string layerArg = string.Empty;
        private static string colorTypeArg = string.Empty;
        private static string colorArg = string.Empty;
        private static DwgBlock currGlobalItem = null;

        public Editor autoCADeditor
        {
            get
            {
                // Null when no drawing is open. The add and edit handlers check this before making
                // the AutoCAD main window the owner of their dialogs.
                return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Editor;
            }
        }

        public double ImgHeight { get; set; }

        public double ImgWidth { get; set; }

        public DwgExplorerDialog()
        {
            InitializeComponent();
            MyInit();
            // The tree stays empty until this handler first sees the control visible.
            DWGExplorerDialog.IsVisibleChanged += this.DWGExplorerDialog_IsVisibleChanged;
        }

        /// <summary>
        /// Initialize the module variables
        /// </summary>
        private void MyInit()
        {
            // A zero delay makes these tooltips appear as soon as the mouse is over the button.
            ToolTipService.SetInitialShowDelay(btn_ZoomIn, 0);
            ToolTipService.SetInitialShowDelay(btn_ZoomOut, 0);
            ToolTipService.SetInitialShowDelay(btnClearFilter, 0);



            _cacheList = new List<DwgBlock>();
            ImgWidth = 96.0; //default value (medium)

            // The folder of the running assembly. EditLibrary_Click uses it when no node is
            // selected.
            assemblyDir = new FileInfo(Assembly.GetAssembly(GetType()).Location).Directory;

        }

        public bool AddLibraryToTreeView(Library lib)
        {
            // The header joins the name and a block count, for example "Pipes (12)". A null child
            // is added when the folder has subfolders so that the node shows an expander.
            // Expanding the node replaces that child with real nodes. The method always returns
            // true.
            TreeViewItem newFolder = new TreeViewItem();
            newFolder.DataContext = lib;
            newFolder.Header = lib.Name + " (" + Helper.BuildTreeNodeBlockCounter(new DirectoryInfo(lib.DirPath), filesOfType) + ")";



            if (IsSubDirExist(new DirectoryInfo(lib.DirPath)))
            {
                newFolder.Items.Add(null);
            }

            treeview_Folders.Items.Add(newFolder);



            return true;
        }

        private bool IsSubDirExist(DirectoryInfo dirInfo)
        {
            // For a folder that does not exist, GetDirectories throws instead of returning false.
            var subDirs = dirInfo.GetDirectories();
            if (subDirs.Length > 0)
            {
                return true;
            }

            else
                return false;
        }

        public bool EditLibraryInTreeView(Library lib)
        {
            // CurrentEditedLibrary must already be set, as EditLibrary_Click does. The header
            // becomes the bare name without the block count, and the static field is cleared
            // afterwards.
            CurrentEditedLibrary.DataContext = lib;
            CurrentEditedLibrary.Header = lib.Name;
            CurrentEditedLibrary = null;


            return true;
        }

        public bool IsLibraryExistInTreeView(Library lib)
        {
            // Only top-level nodes are checked. DirPath is compared as an exact string, so paths
            // that differ in case or in a trailing slash count as different.
            foreach (TreeViewItem item in treeview_Folders.Items)
            {
                if (item.DataContext != null && ((Library)item.DataContext).DirPath == lib.DirPath)
                    return true;
            }
            return false;
        }

        public bool SelectLibraryByPathInTreeView(string libPath)
        {
            // Selects the first top-level node with exactly this DirPath. The method returns true
            // whether or not a node matched.
            foreach (TreeViewItem item in treeview_Folders.Items)
            {
                if (item.DataContext != null && ((Library)item.DataContext).DirPath == libPath)
                {
                    item.IsSelected = true;
                    break;
                }
            }


            return true;
        }

        private Library GetLibFromINI(string path, int type)
        {
            // Returns null when the Library constructor throws. With type 2 the selected top-level
            // node is also removed, the same way RemoveLibrary_Click does it. Every call in this
            // class passes type 1, so here a failure only yields null.
            try
            {
                return new Library(path, type);
            }
            catch
            {
                if (type == 2)
                    RemoveLibrary_Click(null, null);
            }

            return null;
        }

        /// <summary>
        /// The function add all dwg files to List View
        /// </summary>
        /// <param name="dirInfo">Library directory</param>
        private void FillListView(DirectoryInfo dirInfo, Library lib)
        {
            // The library's ini is reloaded before the sort, so its sort flag is current. Files
            // are then gathered pattern by pattern, turned into blocks that replace _cacheList,
            // and given previews at the current ImgWidth.
            ImageConvert c = new ImageConvert();
            lstw.ItemsSource = null;
            _cacheList.Clear();
            lib.LoadIni();
            var allfiles = new List<FileInfo>();
            foreach (var ft in filesOfType)
            {
                allfiles.AddRange(dirInfo.GetFiles(ft));

            }
            // Only extensions are compared, and List.Sort is not stable, so files of the same type
            // may lose their name order.
            if (lib.SortByTypeIsActive)
                allfiles.Sort(delegate (FileInfo F1, FileInfo F2) { return F1.Extension.CompareTo(F2.Extension); }); //sorting


            #region Replaced some stuff
            // The list view is bound to the same list object that the filter reads. Previews are
            // generated after binding, one call per block.
            _cacheList = DwgBlock.FromFileList(allfiles).ToList(); //using our ienumerable<DwgBlock>
            lstw.ItemsSource = _cacheList;
            _cacheList.ForEach(item => c.GeneratePreview(item, ImgWidth));

            #endregion
        }

        #region Tree view actions / Add||Edit||Remove
        /// <summary>
        /// The lib folder button functionality.
        /// Adds new library
        /// </summary>
        private void AddLibrary_Click(object sender, RoutedEventArgs e)
        {
            LibraryView libv = new LibraryView();
            var interopHelper = new WindowInteropHelper(libv);
            if (autoCADeditor != null)
            {
                interopHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle;
            }
            // LibraryView sets DialogResult to true only when its view model reports no error.
            if (libv.ShowDialog() == true)
            {
                var viewModel = libv.DataContext as LibraryViewModel;
                if (viewModel != null)
                {
                    // The new library starts as type 0. SaveIni writes it to its ini before it
                    // appears in the tree, and the view model's Layer is stored as LayerName.
                    var lib = new Library(viewModel.Path) { type = 0, Colour = viewModel.Colour, LayerName = viewModel.Layer, Name = viewModel.Name };
                    lib.SaveIni();
                    AddLibraryToTreeView(lib);
                }
            }

        }

        /// <summary>
        /// Edits current or default library
        /// </summary>
        private void EditLibrary_Click(object sender, RoutedEventArgs e)
        {
            string libPath;
            if (treeview_Folders.SelectedItem != null)
            {
                TreeViewItem selLib = treeview_Folders.SelectedItem as TreeViewItem;

                // Tag 1 marks a node that was loaded from a subfolder ini. Such nodes cannot be
                // edited.
                if ((selLib.Tag != null && (int)selLib.Tag == 1))
                {
                    MessageBox.Show("You cannot edit LayerStandards library");
                    return;
                }
                // A node with Tag 2 prefers the main ini in its folder and falls back to the sub
                // ini.
                if ((selLib.Tag != null && (int)selLib.Tag == 2))
                {
                    var pathToRoot = ((Library)selLib.DataContext).DirPath;
                    if (File.Exists(System.IO.Path.Combine(pathToRoot, mainINIname)))
                    {
                        libPath = System.IO.Path.Combine(pathToRoot, mainINIname);
                    }
                    else
                    {
                        libPath = System.IO.Path.Combine(pathToRoot, subINIname);
                    }
                }
                else
                {
                    // For untagged nodes the ini path comes from the selected library's folder.
                    libPath = ((Library)selLib.DataContext).DirPath + "\\ElritiaSubLib.ini";
                }
            }
            else
            {
                libPath = this.assemblyDir + "\\ElritiaSubLib.ini";
            }

            // With no selection the dialog opens in create mode. A tagged node edits a sub
            // library, and an untagged node, such as a top-level one, edits a root library.
            var mode = treeview_Folders.SelectedItem == null ? Helper.CreateOrEditLib.CreateNewRootLibrary
                : ((TreeViewItem)treeview_Folders.SelectedItem).Tag != null ? Helper.CreateOrEditLib.EditExistingSubLibrary : Helper.CreateOrEditLib.EditExistingRootLibrary;
            AddLibraryDLG libv = new AddLibraryDLG(this, mode);
            var interopHelper = new WindowInteropHelper(libv);
            if (autoCADeditor != null)
            {
                interopHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle;
            }
            //assign currently editing lib in treeview, before the dialog's OK hands the library on
            CurrentEditedLibrary = treeview_Folders.SelectedItem as TreeViewItem;
            libv.ShowDialog();
        }

        /// <summary>
        /// Move up library in list of Tree of libraries
        /// </summary>
        private void MoveUPLibrary_Click(object sender, RoutedEventArgs e)
        {
            if (treeview_Folders.SelectedItem != null)
            {
                TreeViewItem selLib = treeview_Folders.SelectedItem as TreeViewItem;
                int index = treeview_Folders.Items.IndexOf(selLib);
                // For example, with items [A,B,C] and C selected, oldLib is B. Removing C leaves B
                // at index 1, so C is inserted there and the order becomes [A,C,B]. The first item
                // has no predecessor and stays where it is.
                TreeViewItem oldLib = index > 0 ? treeview_Folders.Items.GetItemAt(index - 1) as TreeViewItem : null;
                if (oldLib != null)
                {
                    foreach (TreeViewItem item in treeview_Folders.Items)
                    {
                        if (item == selLib)
                        {
                            // The loop breaks right after Items changes, because enumerating a
                            // modified collection any further would throw.
                            treeview_Folders.Items.Remove(item);
                            treeview_Folders.Items.Insert(treeview_Folders.Items.IndexOf(oldLib), item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Move down library in list of Tree of libraries
        /// </summary>
        private void MoveDownLibrary_Click(object sender, RoutedEventArgs e)
        {
            if (treeview_Folders.SelectedItem != null)
            {
                TreeViewItem selLib = treeview_Folders.SelectedItem as TreeViewItem;
                int index = treeview_Folders.Items.IndexOf(selLib);
                // For example, with [A,B,C] and A selected, newLib is B. After A is removed, B
                // sits at 0, so A goes to index 1 and the order becomes [B,A,C]. The last item
                // stays where it is.
                TreeViewItem newLib = index >= 0 && index + 1 < treeview_Folders.Items.Count ? treeview_Folders.Items.GetItemAt(index + 1) as TreeViewItem : null;
                if (newLib != null)
                {
                    foreach (TreeViewItem item in treeview_Folders.Items)
                    {
                        if (item == selLib)
                        {
                            treeview_Folders.Items.Remove(item);
                            treeview_Folders.Items.Insert(treeview_Folders.Items.IndexOf(newLib) + 1, item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove Edit library in list of Tree of libraries
        /// </summary>
        private void RemoveLibrary_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem selLib = treeview_Folders.SelectedItem as TreeViewItem;

            // Only top-level nodes are searched, so a selected nested node is neither removed nor
            // written back. The entry is removed from the main ini beside the assembly.
            foreach (TreeViewItem item in treeview_Folders.Items)
            {
                if (item == selLib)
                {
                    treeview_Folders.Items.Remove(item);
                    Helper.RemoveLibraryFromINI((Library)item.DataContext, System.IO.Path.Combine(Helper.GetAssemblyLocation(), mainINIname));
                    break;
                }
            }
        }
        #endregion

        private void treeview_Folders_Expanded(object sender, RoutedEventArgs e)
        {
            // Expanded bubbles up the tree, so OriginalSource is the node that was actually
            // expanded, which may be a nested one. Nodes with Tag 1 are not filled.
            var expandedItem = e.OriginalSource as TreeViewItem;
            if ((expandedItem.Tag == null || ((int)expandedItem.Tag != 1)) && ((Library)expandedItem.DataContext != null))
                AddSubItemsToTreeView(expandedItem);
        }
        private void AddSubItemsToTreeView(TreeViewItem expandedItem)
        {
            var lib = expandedItem.DataContext as Library;
            var dirPath = lib.DirPath;

            // Clearing drops the null placeholder and any earlier children, so every expansion
            // rebuilds the subtree from disk.
            expandedItem.Items.Clear();
            DirectoryInfo nodeDirInfo = new DirectoryInfo(dirPath);

            #region search for lib in the root lib directory
            //if we are browsing a directory in which the library ini file exists
            if (File.Exists(System.IO.Path.Combine(dirPath, mainINIname)))
            {
                // Each subfolder becomes a node. If its main ini loads, the node is named after
                // the library, tagged 1, and raised to 2 when the main ini exists in the library's
                // DirPath. Otherwise the node is named after the folder, tagged 2, and wraps the
                // folder as a type 1 library.
                foreach (var directory in nodeDirInfo.GetDirectories())
                {
                    var tviSubDirs = new TreeViewItem();
                    Library subLib =
                           GetLibFromINI(directory.FullName + "\\" + mainINIname, 1);
                    if (subLib != null)
                    {
                        tviSubDirs.Tag = 1;
                        tviSubDirs.Header = subLib.Name;
                        tviSubDirs.DataContext = subLib;
                        if (File.Exists(System.IO.Path.Combine(subLib.DirPath, mainINIname))) tviSubDirs.Tag = 2;
                        // A library node always gets a placeholder child. A plain folder node gets
                        // one only when the folder has subfolders.
                        tviSubDirs.Items.Add(null);
                        expandedItem.Items.Add(tviSubDirs);
                    }
                    else
                    {
                        tviSubDirs.Header = directory.Name;
                        tviSubDirs.Tag = 2;
                        tviSubDirs.DataContext = new Library(directory.FullName, 1);
                        var subSubDirs = directory.GetDirectories();
                        if (subSubDirs.Length > 0)
                        {
                            tviSubDirs.Items.Add(null);
                        }
                        expandedItem.Items.Add(tviSubDirs);
                    }
                }
                // Returning here skips the sub-ini search, so a folder that has a main ini never
                // shows an entry for its own sub ini.
                return;
            }
            #endregion

            #region search for libs in subdirectory
            // The folder's own sub ini, if present, is kept here and becomes an extra entry after
            // the loop.
            var curLibs = new List<string>();
            if (File.Exists(System.IO.Path.Combine(dirPath, subINIname)))
            {
                curLibs.Add(System.IO.Path.Combine(dirPath, subINIname));
            }

            // Uses the same scheme as the main-ini branch, with the sub ini in its place.
            foreach (var directory in nodeDirInfo.GetDirectories())
            {
                var tviSubDirs = new TreeViewItem();
                Library subLib =
                    GetLibFromINI(directory.FullName + "\\" + subINIname, 1);
                if (subLib != null)
                {
                    tviSubDirs.Tag = 1;
                    tviSubDirs.Header = subLib.Name;
                    tviSubDirs.DataContext = subLib;
                    if (File.Exists(System.IO.Path.Combine(subLib.DirPath, subINIname))) tviSubDirs.Tag = 2;
                    tviSubDirs.Items.Add(null);
                }
                else
                {
                    tviSubDirs.Header = directory.Name;
                    tviSubDirs.Tag = 2;
                    tviSubDirs.DataContext = new Library(directory.FullName, 1);
                    var subSubDirs = directory.GetDirectories();
                    if (subSubDirs.Length > 0)
                    {
                        tviSubDirs.Items.Add(null);
                    }
                }
                expandedItem.Items.Add(tviSubDirs);
            }
            #endregion

            #region search in root folder

            // curLibs holds at most one path. Its node gets no Tag and no placeholder, and
            // Insert(0) puts it above the subfolder nodes.
            foreach (var iniPath in curLibs)
            {
                if (File.Exists(iniPath))
                {
                    Library subLib =
                       GetLibFromINI(iniPath, 1);
                    if (subLib != null)
                    {
                        var tviSubDirs = new TreeViewItem();
                        tviSubDirs.Header = subLib.Name;
                        tviSubDirs.DataContext = subLib;
                        expandedItem.Items.Insert(0, tviSubDirs);
                    }

                }
            }

            #endregion
        }

        private void treeview_Folders_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void treeview_Folders_Selected(object sender, RoutedEventArgs e)
        {
            // Selected bubbles from every TreeViewItem, so selecting any node, nested or not,
            // refills the list.
            FillListViewBySelectedTreeNode();
        }

        private void lstw_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The drawing becomes the block that GetDWXNargs describes, with its library's layer
            // and colour.
            if (lstw.SelectedItem is DwgBlock block && (treeview_Folders.SelectedItem as TreeViewItem)?.DataContext is Library lib)
            {
                // These are static fields, so the latest double-click is what GetDWXNargs returns,
                // whichever instance it runs on.
                currGlobalItem = block;
                pathArg = block.FilePath;
                layerArg = lib.Layer;
                // The colour kind is the string form of what ConvertStringToColorMethod returns
                // for the library colour. GetDWXNargs puts it before the colour.
                colorTypeArg = ColorUtils.ConvertStringToColorMethod(lib.Colour).ToString();
                colorArg = lib.Colour;
            }
        }

        /// <summary>
        /// AutoLISP calls this as GetDWXNargs. The incoming buffer is ignored, and three strings
        /// are returned. For example, path C:\Lib\valve.dwg, layer PIPE, kind K and colour 5 give
        /// "\"C:\Lib\valve.dwg\"", "Layer=PIPE" and "K=5".
        /// </summary>
        [LispFunction("GetDWXNargs")]
        public ResultBuffer InsertBlockArguments(ResultBuffer buffer)
        {
            #region write args[x]=arg[x]

            var newargs = new List<string>();
            newargs.Add(this.ChangePath2LispFormat(pathArg));
            newargs.Add("Layer=" + layerArg);
            // With an empty colour, only the kind is sent, without "=".
            newargs.Add(!String.IsNullOrEmpty(colorArg)
                ? colorTypeArg + "=" + colorArg
                : colorTypeArg);

            ResultBuffer rb = new ResultBuffer();
            for (int i = 0; i < newargs.Count; ++i)
            {
                // Each argument is sent as a Lisp text value, in the order path, layer, colour.
                rb.Add(new TypedValue((int)LispDataType.Text, newargs[i]));
            }

            return rb;

            #endregion


        }

        private void DWGExplorerDialog_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The root list fills the tree the first time the palette shows.
            if (IsVisible && treeview_Folders.Items.Count == 0)
            {
                // This runs only while the tree is empty, so hiding and showing the palette again
                // adds no duplicate roots. Libraries read here are type 0.
                foreach (Library lib in Helper.ReadINI(System.IO.Path.Combine(Helper.GetAssemblyLocation(), mainINIname), 0))
                    AddLibraryToTreeView(lib);
            }
        }

        // --------------------- <Filter> -------------------//
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // If the text was not already empty, this raises TextChanged. That handler restores
            // the full list and clears isActiveFilter, so the check below only acts when the text
            // was already empty.
            tbFilter.Text = "";
            if (isActiveFilter)
            {
                FilterBlockList("");
                isActiveFilter = false;
            }
        }

        private void tbFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateListByFilter();
        }

        private void UpdateListByFilter()
        {
            // A changed filter may match blocks that the earlier one hid, so a filtered list is
            // first rebuilt from the cache.
            if (isActiveFilter)
            {
                FilterBlockList(tbFilter.Text.ToLower());
                // The flag stays set only for non-empty text, because an empty filter means the
                // whole cache is showing.
                isActiveFilter = tbFilter.Text != "";
            }
            int itemsVisible = 0;
            // The scan stops at the first shown block that does not match, then filters again from
            // the cache and marks the filter active. For example, text "val" with Valve and Pipe
            // shown stops at Pipe and leaves only Valve. itemsVisible counts only the blocks
            // before the break.
            foreach (var item in lstw.Items)
            {
                if (item is DwgBlock block)
                {
                    if (tbFilter.Text != "" && !block.Name.ToLower().Contains(tbFilter.Text.ToLower()))
                    {
                        FilterBlockList(tbFilter.Text.ToLower());
                        isActiveFilter = true;
                        break;
                    }
                    itemsVisible++;
                }
            }

            // An empty filter with an empty list means the cache held nothing, so the list is
            // rebuilt from the selected folder.
            if (string.IsNullOrEmpty(tbFilter.Text) && itemsVisible == 0)
            {
                FillListViewBySelectedTreeNode();
            }
        }

        private void FilterBlockList(string filterTxt)
        {
            lstw.ItemsSource = null;
            // Matching is a case-insensitive substring test. Callers pass lower-case text, and an
            // empty string matches every block.
            var list = _cacheList.Where(item => item.Name.ToLower().Contains(filterTxt)).ToList();
            lstw.ItemsSource = list;
            ImageConvert c = new ImageConvert();

            // Previews for the filtered blocks are generated again at the current width on each
            // call.
            list.ForEach(item => c.GeneratePreview(item, ImgWidth));
        }
        // --------------------- </Filter> -------------------//

        private void FillListViewBySelectedTreeNode()
        {
            if (treeview_Folders.SelectedItem == null)
            {
                return;
            }

            TreeViewItem selectedNode = treeview_Folders.SelectedItem as TreeViewItem;
            Library libNode = selectedNode.DataContext as Library;
            DirectoryInfo directoryInfo = new DirectoryInfo(libNode.DirPath);
            FillListView(directoryInfo, libNode);

            // curItemGlobal is set only once, to the first block of the first non-empty folder
            // shown, and nothing in this class changes it afterwards.
            if (curItemGlobal == null && lstw.HasItems == true)
                curItemGlobal = (DwgBlock)lstw.Items[0];

            // The flag is cleared before the text. Any TextChanged that clearing the text raises
            // then sees no active filter and only counts the full list.
            isActiveFilter = false;
            tbFilter.Text = "";

            lstw.SelectedIndex = 0;


        }

        /// <summary>
        /// Creates converted for AutoCAD and AutoLisp path to Autocad file
        /// </summary>
        /// <param name="path">path to Autocad file</param>
        /// <returns>Converted path</returns>
        public string ChangePath2LispFormat(string path)
        {
            // Wraps the path in double quotes for Lisp unless they are already there. For example,
            // C:\a.dwg becomes "C:\a.dwg", and a lone quote character gets a second one to make
            // "". Null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            if (!path.StartsWith("\""))
            {
                path = $"\"{path}";
            }

            if (!path.EndsWith("\"") || path.Length == 1)
            {
                path = $"{path}\"";
            }

            return path;
        }
        private void imageSizeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ImageConvert c = new ImageConvert();
            // Slider positions map to preview widths: 0 gives 48, 1 gives 96 and anything else
            // gives 192. ImgWidth keeps the width for later fills and filters, and previews
            // already listed are generated again at once.
            switch ((int)imageSizeSlider.Value)
            {
                case 0:
                    ImgWidth = 48;
                    foreach (var item in lstw.Items)
                    {
                        c.GeneratePreview((DwgBlock)item, 48);
                    }
                    break;

                case 1:
                    ImgWidth = 96;
                    foreach (var item in lstw.Items)
                    {
                        c.GeneratePreview((DwgBlock)item, 96);
                    }
                    break;

                case 2:
                default:
                    ImgWidth = 192;
                    foreach (var item in lstw.Items)
                    {
                        c.GeneratePreview((DwgBlock)item, 192);
                    }
                    break;
            }

        }

        private void btn_ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            // Moves the slider up one position, with 2 as the top. A changed value fires
            // ValueChanged, which redraws the current previews first.
            switch ((int)imageSizeSlider.Value)
            {
                case 0:
                    imageSizeSlider.Value = 1;
                    break;

                case 1:
                    imageSizeSlider.Value = 2;
                    break;

                case 2:
                    break;
            }

            // The list is then rebuilt. With an active filter that is the filtered subset;
            // otherwise the whole folder is reloaded, which also empties the filter box.
            if (isActiveFilter)
            {
                FilterBlockList(tbFilter.Text.ToLower());
            }
            else
            {
                FillListViewBySelectedTreeNode();
            }
        }

        private void btn_ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            // Moves the slider down one position, with 0 as the bottom. The rebuild below works as
            // it does for zoom in.
            switch ((int)imageSizeSlider.Value)
            {
                case 0:
                    break;

                case 1:
                    imageSizeSlider.Value = 0;
                    break;

                case 2:
                    imageSizeSlider.Value = 1;
                    break;
            }

            if (isActiveFilter)
            {
                FilterBlockList(tbFilter.Text.ToLower());
            }
            else
            {
                FillListViewBySelectedTreeNode();
            }
        }
    }
}
