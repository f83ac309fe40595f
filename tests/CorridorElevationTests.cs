/*
 * Drives the corridor-elevation view model and the drawing-access helpers against an in-memory
 * drawing made active for each test. The constructor builds one corridor with two subassemblies
 * and one region. The tests tick items and call the view model's private command methods by
 * reflection. They then check the elevation texts that appear, that a second run replaces them,
 * and that erasing by XData and picking profile views keep only their own objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using FenreLor.Core.CivilWrappers;
using FenreLor.CorridorElevation.ViewModel;
using Xunit;

/// <summary>
/// Every test sets the static active document, and tests in one xUnit collection never run in
/// parallel, so they cannot swap drawings under each other.
/// </summary>
[Collection("Active drawing")]
public class CorridorElevationTests
{
    /// <summary>
    /// Every elevation text carries this registered application name in its XData; DeleteByXData
    /// uses the same name to find texts to erase.
    /// </summary>
    const string AppName = "CivilDB_Draw_Collection_Collect_Order";
    readonly Database db = new Database();
    readonly Document doc;

    // A straight alignment along X from (1000 2000); one corridor whose region runs 120 to 260
    // with its own stations 120, 190 and 260; SR_TITLE_03 with two points, LANE with one.
    public CorridorElevationTests()
    {
        doc = new Document(db);
        // The view model is expected to work on the active document, so this drawing must be
        // active before any view model is built.
        Application.DocumentManager.MdiActiveDocument = doc;
        var layers = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForWrite);
        layers.Add(new LayerTableRecord { Name = "ELEV" });
        // The view model lists "0" and "ELEV" but not MINING_PIT, so the layer list is expected to
        // leave some layers out.
        layers.Add(new LayerTableRecord { Name = "MINING_PIT" });

        var title = new Subassembly { Name = "SR_TITLE_03" };
        title.PointOffsets.Add((-3.5, 12.3));
        title.PointOffsets.Add((3.5, 11.756));
        var lane = new Subassembly { Name = "LANE" };
        // LANE is never ticked, so its elevation 99.99 must not show up among the texts.
        lane.PointOffsets.Add((0, 99.99));
        var corridor = new Corridor { Name = "Main road" };
        ((DBDictionary)db.CorridorDictionaryId.GetObject(OpenMode.ForWrite)).SetAt(corridor.Name, corridor);
        var baseline = new Baseline { AlignmentId = db.Add(new Alignment(1000, 2000, 0)) };
        baseline.SubassemblyGroup.SubassemblyIds.Add(db.Add(title));
        baseline.SubassemblyGroup.SubassemblyIds.Add(db.Add(lane));
        // The region runs from 120 to 260 and carries its own stations 120, 190 and 260.
        baseline.BaselineRegions.Add(new BaselineRegion(120, 260, 120, 190, 260));
        corridor.Baselines.Add(baseline);
    }

    List<DBText> Texts() => db.Objects.OfType<DBText>().ToList();

    /// <summary>
    /// Invokes a private parameterless instance method by name and returns what it returns; it is
    /// null for void methods.
    /// </summary>
    static object Call(MainViewModel vm, string method) =>
        typeof(MainViewModel).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, null);

    [Fact]
    public void CorridorToElevation_WritesOneTextPerPointAndStation_AndASecondRunReplacesThem()
    {
        var vm = new MainViewModel();
        Assert.Equal(new[] { "Main road" }, vm.CorridorList.Select(c => c.Name));
        Assert.Equal(new[] { "SR_TITLE_03", "LANE" }, vm.SubAssemblyList.Select(s => s.Name));
        Assert.Equal(new[] { "0", "ELEV" }, vm.LayerNames);

        vm.CorridorList[0].IsSelected = true;
        vm.SubAssemblyList[0].IsSelected = true;
        // With this section type ticked, the stations expected below are the region's own stations
        // 120, 190 and 260 plus 150, 200 and 250.
        vm.CorridorSectionTypesList[1].IsSelected = true;
        vm.CurrentLayer = "ELEV";
        Call(vm, "ExecuteRoadToElevation");

        List<DBText> texts = Texts();
        // Six stations times the two points of SR_TITLE_03 gives 12 texts.
        Assert.Equal(12, texts.Count);
        double[] stations = texts.Select(t => t.AlignmentPoint.X - 1000).Distinct().OrderBy(x => x).ToArray();
        Assert.Equal(new[] { 120.0, 150, 190, 200, 250, 260 }, stations);
        // Each text's centre-top point sits one text height (0.1) above its point at offset -3.5 or 3.5.
        Assert.Equal(new[] { 1996.6, 2003.6 }, texts.Select(t => System.Math.Round(t.AlignmentPoint.Y, 6)).Distinct().OrderBy(y => y));
        // Elevations are shown with two decimals: 12.3 becomes "12.30" and 11.756 becomes "11.76".
        Assert.Equal(new[] { "11.76", "12.30" }, texts.Select(t => t.TextString).Distinct().OrderBy(s => s));
        Assert.All(texts, t =>
        {
            Assert.Equal("ELEV", t.Layer);
            Assert.Equal(AppName, t.XData.AsArray()[0].Value);
        });

        // A second run must first erase the texts tagged with AppName, or the count would become
        // 24.
        Call(vm, "ExecuteRoadToElevation");
        Assert.Equal(12, Texts().Count);
    }

    [Fact]
    public void Commands_TickAndUntickAll_ValidateAndClose()
    {
        var vm = new MainViewModel();
        vm.CorridorSubAssembliesSelectAllCMD.Execute(null);
        vm.CorridorSelectAllCMD.Execute(null);
        Assert.True(vm.SubAssemblyList.All(s => s.IsSelected) && vm.CorridorList.All(c => c.IsSelected));
        vm.CorridorSubAssembliesUnSelectAllCMD.Execute(null);
        vm.CorridorUnSelectAllCMD.Execute(null);
        Assert.True(vm.SubAssemblyList.All(s => !s.IsSelected) && vm.CorridorList.All(c => !c.IsSelected));

        // An empty string means the arguments passed; each failure adds a line starting with a
        // newline.
        Assert.Equal("", Call(vm, "ValidateCommandArg"));
        vm.TextHeight = 0;
        Assert.Equal("\nText height must be greater then 0", Call(vm, "ValidateCommandArg"));

        // Closing is expected to send a cleanup command to the command line.
        vm.DialogCloseCMD.Execute(null);
        Assert.Equal(new[] { "Cleanup ^C^C^C" }, doc.CommandLine);
    }

    [Fact]
    public void DeleteByXData_ErasesOnlyTextsCarryingIt()
    {
        var space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
        space.AppendEntity(new DBText { TextString = "keep" });
        // Only this text has an XData record under AppName.
        space.AppendEntity(new DBText { TextString = "elevation", XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, AppName), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "6_451_730_0_0")) });

        // With an empty list as the second argument, every text tagged with AppName is expected to
        // be erased.
        new CivilDBAccess().DeleteByXData(AppName, new List<string>());

        Assert.Equal(new[] { "keep" }, Texts().Select(t => t.TextString));
    }

    [Fact]
    public void GetProfileViewsByUser_ReturnsEveryPickedProfileView()
    {
        var first = new ProfileView();
        var second = new ProfileView();
        ObjectId text = db.Add(new DBText());
        // The text between the two profile views is expected to be skipped.
        doc.Editor.Picks.AddRange(new[] { db.Add(first), text, db.Add(second) });
        Assert.Equal(new[] { first, second }, new CivilDBAccess().GetProfileViewsByUser(OpenMode.ForRead));

        // GetSelection clears Picks after each pick, so this selection holds only the text, and no
        // profile view comes back.
        doc.Editor.Picks.Add(text);
        Assert.Empty(new CivilDBAccess().GetProfileViewsByUser(OpenMode.ForRead));
    }
}
