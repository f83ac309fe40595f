using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using FenreLor.Core.CivilWrappers.CivilDBAccessUI;
using FenreLor.CorridorElevation.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace FenreLor.Core.CivilWrappers
{
    /// <summary>
    /// Wraps drawing-database operations on the working or active document. Each method opens and
    /// commits its own transaction unless noted.
    /// </summary>
    public class CivilDBAccess
    {

        public CivilDBAccess()
        {

        }

        /// <summary>
        /// Access to the working drawing.
        /// </summary>
        public static CivilDBAccess LoadCurrentCivilDBAccess()
        {
            return new CivilDBAccess();
        }

        /// <summary>
        /// Appends the given text to model space of the active document. A null argument still
        /// commits an otherwise empty transaction.
        /// </summary>
        public void InsertText(DBText textToInsert)
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Block table for read
                BlockTable acBlkTbl;
                acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId,
                                                OpenMode.ForRead) as BlockTable;

                // Open the Block table record Model space for write
                BlockTableRecord acBlkTblRec;
                // Model space is opened for write because AppendEntity changes the record.
                acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord;

                if (textToInsert != null)
                {
                    acBlkTblRec.AppendEntity(textToInsert);
                    // The new text must be registered with the transaction so that it is committed
                    // along with the record.
                    acTrans.AddNewlyCreatedDBObject(textToInsert, true);
                }

                acTrans.Commit();
            }
        }



        /// <summary>
        /// Registers appName if needed and builds a buffer of ASCII-string extended data, one entry
        /// per element of args, in list order. Returns null if the drawing API throws.
        /// </summary>
        public ResultBuffer CreateXData(string appName,
            List<string> args)
        {
            try
            {
                // Получаем текущую базу чертежа
                Database db = HostApplicationServices.WorkingDatabase;

                // Начинаем транзакцию
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    // Открываем таблицу зарегистрированных приложений
                    RegAppTable acRegAppTbl = acTrans.GetObject(db.RegAppTableId,
                                                 OpenMode.ForRead) as RegAppTable;

                    // Проверяем, существует ли уже приложение, и если нет - создаем его
                    if (!acRegAppTbl.Has(appName))
                    {
                        // The table was opened for read; adding a record needs write access, which
                        // is given back right after.
                        acRegAppTbl.UpgradeOpen();
                        RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                        acRegAppTblRec.Name = appName;
                        acRegAppTbl.Add(acRegAppTblRec);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        acRegAppTbl.DowngradeOpen();
                        // The alert only appears when the application was newly registered, not
                        // when it already existed.
                        Application.ShowModelessAlert($"The regApp " +
                            @$"{appName} has been added to the document.");
                    }

                    // Создаем требуемый нам набор кодов типов и значений
                    ResultBuffer resBuf = new ResultBuffer();
                    // Only string values (DxfCode.ExtendedDataAsciiString) are written. The buffer
                    // holds no leading 1001 application-name entry, so the caller must supply one
                    // before attaching it to an object.
                    for (int i = 0; i < args.Count; i++)
                    {
                        resBuf.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString
                            , args[i]));
                    }

                    // Не забываем закрыть транзакцию
                    acTrans.Commit();

                    return resBuf;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Выводим ошибки в диалоговом окне
                Application.ShowAlertDialog("Error in CreateXData: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Joins args with a trailing tab after each item. For example, ["a","b"] gives "a\tb\t",
        /// and an empty list gives "".
        /// </summary>
        private string ArgsToString(List<string> args)
        {
            string results = "";
            for (int i = 0; i < args.Count; i++)
            {
                results = results + args[i] + "\t";
            }
            return results;
        }



        /// <summary>
        /// Erases text entities in the current space whose extended data has any value equal to
        /// appName or to any element of args. Comparison is by exact string match on each value's
        /// ToString.
        /// </summary>
        public void DeleteByXData(string appName, List<string> args)
        {
            try
            {
                // Получаем текущую базу чертежа
                Database db = HostApplicationServices.WorkingDatabase;

                // Начинаем транзакцию
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    // Открываем текущее пространство для удаления текстов
                    BlockTableRecord blockTableRecord = acTrans.GetObject(
                                db.CurrentSpaceId,
                                OpenMode.ForWrite) as BlockTableRecord;

                    // Every entity is opened for read, because the type is only known after
                    // GetObject; only a text to delete is opened for write.
                    foreach (ObjectId objId in blockTableRecord)
                    {
                        DBText text = acTrans.GetObject(objId, OpenMode.ForRead) as DBText;
                        if (text != null)
                        {
                            bool toDelete = false;
                            ResultBuffer dataBuffer = text.XData;
                            if (dataBuffer != null)
                            {
                                TypedValue[] dataValueArray = dataBuffer.AsArray();
                                foreach (TypedValue typedValue in dataValueArray)
                                {
                                    // This matches appName in any value position, not only in the
                                    // 1001 application-name entry. That makes the type-code check
                                    // below redundant for matching.
                                    if (typedValue.Value.ToString() == appName)
                                        toDelete = true;

                                    foreach (var arg in args)
                                    {
                                        if (typedValue.Value.ToString() == arg)
                                            toDelete = true;
                                    }
                                    // ExtendedDataRegAppName is the DXF code of the registered application
                                    // name that starts each extended-data group.
                                    if (typedValue.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                                    {
                                        if (typedValue.Value.ToString() == appName)
                                            toDelete = true;
                                    }
                                }
                            }
                            if (toDelete)
                            {
                                text.UpgradeOpen();
                                text.Erase(true);
                            }
                        }
                    }
                    acTrans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Application.ShowAlertDialog("Error in DeleteByXData: " + ex.Message);
            }

        }


        /// <summary>
        /// Returns the names of all layers in the working database, in table order.
        /// </summary>
        public List<string> GetDocumentLayersNames()
        {
            // Получаем текущую базу чертежа
            Database db = HostApplicationServices.WorkingDatabase;
            List<string> layerNameList = new List<string>();
            // Начинаем транзакцию
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {


                // Открываем таблицу слоев
                LayerTable acLyrTbl = acTrans.GetObject(
        db.LayerTableId,
        OpenMode.ForRead) as LayerTable;

                LayerTableRecord acLyrTblRec;

                // Step through each Layer table record
                foreach (ObjectId acObjId in acLyrTbl)
                {
                    acLyrTblRec = acTrans.GetObject(acObjId,
                        OpenMode.ForRead) as LayerTableRecord;

                    layerNameList.Add(acLyrTblRec.Name);
                }

                acTrans.Commit();
                return layerNameList;
            }
        }
        /// <summary>
        /// Creates a layer with the given color index and frozen state, and makes it current unless
        /// it is frozen, only if no layer has that name. An existing layer is left unchanged and is
        /// not made current.
        /// </summary>
        public void CreateLayer(string name, int colorNum = 7, bool isFrozen = false)
        {
            // Get the current document and database, and start a transaction
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                LayerTable acLyrTbl;
                acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId,
                                             OpenMode.ForRead) as LayerTable;

                // Check to see if the Layer exists
                if (acLyrTbl.Has(name) == false)
                {
                    // The using block disposes the managed wrapper. The record itself is already
                    // owned by the table and the transaction once it has been added.
                    using (LayerTableRecord acLyrTblRec = new LayerTableRecord())
                    {
                        // Assign the layer a name
                        acLyrTblRec.Name = name;

                        // Upgrade the Layer table for write
                        acLyrTbl.UpgradeOpen();

                        // Append the new layer to the Layer table and the transaction
                        acLyrTbl.Add(acLyrTblRec);
                        // After this call the record has an id, so the table lookup by name on the
                        // next step can find it.
                        acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);

                        // Set the new layer to be active; a frozen layer cannot be the current one
                        if (!isFrozen)
                            acCurDb.Clayer = acLyrTbl[name];

                        //set layer color
                        acLyrTblRec.Color = Color.FromColorIndex(ColorMethod.ByAci, (short)colorNum);

                        //set layer frozen
                        acLyrTblRec.IsFrozen = isFrozen;
                    }
                }

                // Save the changes and dispose of the transaction
                acTrans.Commit();
            }
        }


        /// <summary>
        /// Opens the object in the caller's transaction, so it stays open while the caller uses it.
        /// </summary>
        public object GetObjectById(OpenMode mode, ObjectId oId)
        {
            return oId.GetObject(mode);
        }

        /// <summary>
        /// Создает список имен сущностей соответствующего элемента
        /// </summary>
        /// <param name="subAssemblyList">
        /// Имя соответсвтующего элемента подсборки
        /// </param>
        /// <returns>
        /// Список имен сущностей соответствующего элемента
        /// </returns>
        public List<string> GetLinkCodes(
            List<Subassembly> subAssemblyList)
        {
            // For each subassembly, adds all code strings of its applied assembly. Items whose id
            // does not resolve to an Assembly contribute nothing, and duplicates are kept.
            var subassemblyCodes = new List<string>();
            for (int i = 0; i <= subAssemblyList.Count - 1; i++)
            {
                // Uses the database's top transaction manager, so it needs a transaction to be
                // active in the caller.
                subassemblyCodes.AddRange(
                    HostApplicationServices.WorkingDatabase
                            .TransactionManager
                            .GetObject(
                                subAssemblyList[i].AppliedAssemblyId,
                                OpenMode.ForRead) is Assembly assembly
                        ? assembly.CodeList
                        : Array.Empty<string>()
                );

            }
            return subassemblyCodes;
        }
        /// <summary>
        /// Возвращает список объектов
        /// </summary>
        public List<Corridor> GetCorridors(OpenMode mode)
        {
            // Collects every corridor in the drawing's corridor dictionary. The mode parameter is
            // not used; objects are always opened for read.
            List<Corridor> corridors = new List<Corridor>();
            using (var tr = HostApplicationServices.WorkingDatabase
                .TransactionManager
                .StartTransaction())
            {


                var corridorsDictionary = HostApplicationServices.WorkingDatabase
                            .TransactionManager
                            .GetObject(
                                HostApplicationServices
                                    .WorkingDatabase
                                    .CorridorDictionaryId,
                                OpenMode.ForRead
                            ) as DBDictionary;
                // The null-forgiving operator only silences the compiler. A null dictionary would
                // still throw here.
                foreach (DBDictionaryEntry entry in corridorsDictionary!)
                {
                    Corridor corridor = HostApplicationServices.WorkingDatabase
                            .TransactionManager.GetObject(
                                entry.Value,
                                OpenMode.ForRead) as Corridor;

                    // A null is added when an entry does not resolve to a Corridor.
                    corridors.Add(corridor);
                }

                tr.Commit();
            }
            return corridors;
        }

        /// <summary>
        /// The drawing's corridors as dialog rows, none ticked.
        /// </summary>
        public List<CivilCorridor> GetCorridors()
        {
            return GetCorridors(OpenMode.ForRead).Where(c => c != null)
                .Select(c => new CivilCorridor { Name = c.Name, ObjectId = c.ObjectId }).ToList();
        }

        /// <summary>
        /// The corridors' subassemblies as dialog rows, one per name, none ticked.
        /// </summary>
        public List<CivilSubAssembly> GetSubassemblies()
        {
            return GetSubAssemblies(OpenMode.ForRead).Where(s => s != null).GroupBy(s => s.Name)
                .Select(g => new CivilSubAssembly { Name = g.Key, ObjectId = g.First().ObjectId }).ToList();
        }

        /// <summary>
        /// Every subassembly in the drawing, in a corridor or not.
        /// </summary>
        public List<Subassembly> GetSubassemblyDefinitions()
        {
            List<Subassembly> subassemblies = new List<Subassembly>();
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.SubassemblyCollection)
                    subassemblies.Add((Subassembly)tr.GetObject(id, OpenMode.ForRead));
                tr.Commit();
            }
            return subassemblies;
        }

        public Entity GetTypedElementByUser<T>(
            OpenMode mode,
            string objectTypeName = "")
        {
            return null;
        }
        /// <summary>
        /// Prompts for a selection and returns an empty list when nothing is selected.
        /// </summary>
        public List<ProfileView> GetProfileViewsByUser(OpenMode mode)
        {
            // Array to hold the currently selected object IDs
            ObjectId[] result;

            // Выделяем элементы
            result = DocumentService.SelectObjects();

            List<ObjectId> resultList = result.ToList();

            if (resultList.Count == 0)
                return new List<ProfileView>();

            // Get the Transaction object

            using (Transaction trans = HostApplicationServices.WorkingDatabase
                .TransactionManager
                .StartTransaction())
            {
                List<ProfileView> nativeProfileViews = new List<ProfileView>();

                // Go through all the selected objects
                foreach (ObjectId id in resultList)
                {
                    // Find the record that matches
                    RXClass cls = id.ObjectClass;
                    // Check different object types
                    if (cls == RXClass.GetClass(typeof(ProfileView)))
                    {
                        // The class must match ProfileView exactly, so derived classes are not
                        // picked.
                        nativeProfileViews.Add(
                            (ProfileView)trans.GetObject(id, mode));
                    }
                }
                // Commit the changes
                trans.Commit();

                // Every selected profile view, in selection order; empty if the selection held none.
                return nativeProfileViews;
            }

        }
        /// <summary>
        /// Получить список объектов подсборку для указанного
        /// коридора (или нескольких коридоров)
        /// </summary>
        public List<Subassembly>
            GetSubAssemblies(List<ObjectId> corridorsIds, OpenMode mode)
        {
            // Gathers the subassemblies of every baseline of the corridors whose ids are in
            // corridorsIds. Ids that are not in the drawing's corridor dictionary are ignored.
            List<Subassembly>
                subAssemblyList = new List<Subassembly>();

            // Работа с текущей БД документа
            Database db = HostApplicationServices.WorkingDatabase;

            // Начинаем транзакцию
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                IDictionary corridorsDictionary =
                        HostApplicationServices.WorkingDatabase
                            .TransactionManager
                            .GetObject(
                                HostApplicationServices
                                    .WorkingDatabase
                                    .CorridorDictionaryId,
                                OpenMode.ForRead
                            ) as IDictionary;

                foreach (DBDictionaryEntry entry in corridorsDictionary)
                {
                    ObjectId corrId = entry.Value;

                    // List.Contains is a linear search, so the cost grows with corridors ×
                    // requested ids.
                    if (corridorsIds.Contains(corrId))
                    {
                        Corridor corridor = HostApplicationServices
                            .WorkingDatabase
                            .TransactionManager.GetObject(corrId, mode)
                                as Corridor;

                        if (corridor is null)
                            continue;

                        foreach (var baselineId in corridor.Baselines.BaselineIds)
                        {
                            Baseline baseline = HostApplicationServices.WorkingDatabase
                           .TransactionManager.GetObject(baselineId, mode)
                                   as Baseline;

                            if (baseline is null)
                                continue;

                            foreach (ObjectId item in baseline.SubassemblyGroup.SubassemblyIds)
                            {
                                // Subassemblies are always opened for read, whatever mode is
                                // passed.
                                Subassembly subasm =
                                    db.TransactionManager.GetObject(item, OpenMode.ForRead)
                                    as Subassembly;

                                subAssemblyList.Add(subasm);
                            }
                        }
                    }
                }
                tr.Commit();
            }
            return subAssemblyList;
        }

        /// <summary>
        /// Получить список объектов
        /// подсборку для указанного
        /// коридора (или нескольких коридоров)
        /// </summary>
        public List<Subassembly> GetSubAssemblies(OpenMode mode)
        {
            // Same as the overload above, but over every corridor in the drawing.
            List<Subassembly>
                subAssemblyList = new List<Subassembly>();

            // Работа с текущей БД документа
            Database db = HostApplicationServices.WorkingDatabase;

            // Начинаем транзакцию
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                IDictionary corridorsDictionary =
                        HostApplicationServices.WorkingDatabase
                            .TransactionManager
                            .GetObject(
                                HostApplicationServices
                                    .WorkingDatabase
                                    .CorridorDictionaryId,
                                OpenMode.ForRead
                            ) as IDictionary;

                foreach (DBDictionaryEntry entry in corridorsDictionary)
                {
                    ObjectId corrId = entry.Value;                       

                    Corridor corridor = HostApplicationServices
                        .WorkingDatabase
                        .TransactionManager.GetObject(corrId, mode) as Corridor;

                    if (corridor is null)
                        continue;

                    foreach (ObjectId baselineId in corridor.Baselines.BaselineIds)
                    {
                        Baseline baseline = HostApplicationServices.WorkingDatabase
                       .TransactionManager.GetObject(baselineId, mode)
                               as Baseline;

                        if (baseline is null)
                            continue;

                        foreach (ObjectId item in baseline.SubassemblyGroup.SubassemblyIds)
                        {
                            Subassembly subasm =
                                db.TransactionManager.GetObject(item, OpenMode.ForRead)
                                as Subassembly;

                            subAssemblyList.Add(subasm);
                        }
                    }
                }
                
                tr.Commit();
            }
            return subAssemblyList;
        }

        /// <summary>
        /// Returns an open-close transaction that the caller owns and must commit and dispose.
        /// transactionCommit is always set to true.
        /// </summary>
        public Transaction GetTransaction(
            ref bool transactionCommit)
        {
            var db = HostApplicationServices.WorkingDatabase;
            transactionCommit = true;
            return db
                .TransactionManager
                .StartOpenCloseTransaction();
        }

        // ADD NEW REGAPP


        public void WriteRegApp(string appName)
        {
            // Получаем текущую базу чертежа

            Database db = HostApplicationServices.WorkingDatabase;
            // Начинаем транзакцию
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                // Открываем таблицу зарегистрированных приложений
                RegAppTable acRegAppTbl = acTrans.GetObject(db.RegAppTableId,
                                             OpenMode.ForRead) as RegAppTable;

                // Same registration step as in CreateXData, but with no alert and no extended data
                // built.
                if (!acRegAppTbl.Has(appName))
                {
                    // Поскольку мы читаем таблицу, а добавлять будем запись, то
                    // следует обновить ее до записи
                    acRegAppTbl.UpgradeOpen();

                    // Создаем новую запись в таблице
                    RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                    acRegAppTblRec.Name = appName;
                    acRegAppTbl.Add(acRegAppTblRec);

                    // И добавляем ее в транзакцию
                    acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);

                    // Возвращаем таблицу в режим только на чтение
                    acRegAppTbl.DowngradeOpen();
                }

                // Не забываем закрыть транзакцию
                acTrans.Commit();
            }
        }
    }
}
