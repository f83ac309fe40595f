/*
 * Carries an alignment name, a sample line group name and a map of string keys to string lists;
 * the setters store whatever is given, null included, and the map is held by reference.
 */
using System.Collections.Generic;

namespace Acme.Civil.CivilIL.BO
{
    public class C3DStationCtrlModel : BusinessObject
    {
        string _alignmentName;
        string _sampleLineGroupName;
        Dictionary<string, List<string>> _dataColl;

        public string AlignmentName
        {
            get => _alignmentName;
            set { _alignmentName = value; }
        }

        public string SampleLineGroupName
        {
            get => _sampleLineGroupName;
            set { _sampleLineGroupName = value; }
        }

        public Dictionary<string, List<string>> DataColl
        {
            get => _dataColl;
            set { _dataColl = value; }
        }
    }
}
