// Stand-in for the host (Civil 3D's Autodesk.Civil.* API), not the host's code: a plain corridor
// model kept in memory, with only the members the add-in calls and what a drawing is built from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    /// <summary>
    /// A straight alignment from a start point, in a direction given in radians from the X axis.
    /// </summary>
    public class Alignment : Entity
    {
        readonly double startX, startY, direction;

        public Alignment(double startX, double startY, double direction)
        {
            this.startX = startX;
            this.startY = startY;
            this.direction = direction;
        }

        /// <summary>
        /// The point at a station, offset to the right of the alignment when positive.
        /// </summary>
        public void PointLocation(double station, double offset, ref double easting, ref double northing)
        {
            easting = startX + station * Math.Cos(direction) + offset * Math.Sin(direction);
            northing = startY + station * Math.Sin(direction) - offset * Math.Cos(direction);
        }
    }

    /// <summary>
    /// A subassembly: its name and its points, each an offset from the baseline and an elevation.
    /// </summary>
    public class Subassembly : Entity
    {
        public string Name { get; set; }
        public ObjectId AppliedAssemblyId { get; set; }
        public List<(double Offset, double Elevation)> PointOffsets { get; } = new List<(double, double)>();
    }

    public class Assembly : Entity
    {
        public string[] CodeList { get; set; } = new string[0];
    }

    public class ProfileView : Entity
    {
    }

    public class CalculatedLink
    {
        public string CodeName { get; set; }
    }

    public class Corridor : Entity
    {
        public Corridor() { Baselines = new BaselineCollection(this); }

        public string Name { get; set; }
        public BaselineCollection Baselines { get; }

        /// <summary>
        /// Applies the assemblies at each region's current stations.
        /// </summary>
        public void Rebuild()
        {
            foreach (Baseline baseline in Baselines)
                foreach (BaselineRegion region in baseline.BaselineRegions)
                    region.BuiltStations = region.SortedStations();
        }
    }

    public class BaselineCollection : IEnumerable<Baseline>
    {
        readonly Corridor corridor;
        readonly List<Baseline> baselines = new List<Baseline>();

        internal BaselineCollection(Corridor corridor) { this.corridor = corridor; }

        public IEnumerable<ObjectId> BaselineIds => baselines.Select(b => b.ObjectId);

        public void Add(Baseline baseline)
        {
            corridor.Database.Add(baseline);
            baselines.Add(baseline);
        }

        public IEnumerator<Baseline> GetEnumerator() { return baselines.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SubassemblyGroup
    {
        public List<ObjectId> SubassemblyIds { get; } = new List<ObjectId>();
    }

    /// <summary>
    /// A corridor's baseline: its alignment, its regions and the subassemblies applied along it.
    /// </summary>
    public class Baseline : DBObject
    {
        public ObjectId AlignmentId { get; set; }
        public List<BaselineRegion> BaselineRegions { get; } = new List<BaselineRegion>();
        public SubassemblyGroup SubassemblyGroup { get; } = new SubassemblyGroup();

        /// <summary>
        /// The assembly applied at a station the corridor was last built at, else null.
        /// </summary>
        public AppliedAssembly GetAppliedAssemblyAtStation(double station)
        {
            bool built = BaselineRegions.Any(r => r.BuiltStations.Any(s => Math.Abs(s - station) < 1e-6));
            return built ? new AppliedAssembly(this, station) : null;
        }
    }

    /// <summary>
    /// A stretch of a baseline with its own stations and the stations added to it.
    /// </summary>
    public class BaselineRegion
    {
        readonly List<double> stations;
        readonly List<double> additional = new List<double>();

        public BaselineRegion(double startStation, double endStation, params double[] stations)
        {
            StartStation = startStation;
            EndStation = endStation;
            this.stations = stations.ToList();
        }

        public double StartStation { get; }
        public double EndStation { get; }
        internal double[] BuiltStations { get; set; } = new double[0];

        public void AddStation(double station, string description)
        {
            if (!SortedStations().Contains(station))
                additional.Add(station);
        }

        public void DeleteStation(double station)
        {
            additional.Remove(station);
            stations.Remove(station);
        }

        public double[] GetAdditionalStations() { return additional.OrderBy(s => s).ToArray(); }

        public double[] SortedStations() { return stations.Concat(additional).Distinct().OrderBy(s => s).ToArray(); }
    }

    /// <summary>
    /// The assembly at one station: its subassemblies' points located along the alignment.
    /// </summary>
    public class AppliedAssembly
    {
        readonly Baseline baseline;
        readonly double station;

        internal AppliedAssembly(Baseline baseline, double station)
        {
            this.baseline = baseline;
            this.station = station;
        }

        public IEnumerable<AppliedSubassembly> GetAppliedSubassemblies()
        {
            var alignment = (Alignment)baseline.AlignmentId.GetObject(OpenMode.ForRead);
            foreach (ObjectId id in baseline.SubassemblyGroup.SubassemblyIds)
            {
                var applied = new AppliedSubassembly { SubassemblyId = id };
                foreach (var (offset, elevation) in ((Subassembly)id.GetObject(OpenMode.ForRead)).PointOffsets)
                {
                    double x = 0, y = 0;
                    alignment.PointLocation(station, offset, ref x, ref y);
                    applied.Points.Add(new CalculatedPoint
                    {
                        XYZ = new Point3d(x, y, elevation),
                        StationOffsetElevationToBaseline = new Point3d(station, offset, elevation),
                    });
                }
                yield return applied;
            }
        }
    }

    public class AppliedSubassembly
    {
        public ObjectId SubassemblyId { get; set; }
        public List<CalculatedPoint> Points { get; } = new List<CalculatedPoint>();
    }

    public class CalculatedPoint
    {
        public Point3d XYZ { get; set; }
        public Point3d StationOffsetElevationToBaseline { get; set; }
    }
}

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        public static CivilDocument ActiveDocument => new CivilDocument(HostApplicationServices.WorkingDatabase);
    }

    /// <summary>
    /// The Civil 3D side of a drawing.
    /// </summary>
    public class CivilDocument
    {
        readonly Database database;

        internal CivilDocument(Database database) { this.database = database; }

        /// <summary>
        /// Every subassembly in the drawing.
        /// </summary>
        public IEnumerable<ObjectId> SubassemblyCollection =>
            database.Objects.OfType<Autodesk.Civil.DatabaseServices.Subassembly>().Select(s => s.ObjectId);
    }
}
