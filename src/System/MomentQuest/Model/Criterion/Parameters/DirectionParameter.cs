/*
 * Represents a direction criterion as a collection of angle sectors, each a pair of start and end
 * values. A new instance holds eight 45-degree sectors. Deserialization replaces them with the
 * stored array, and GetObjectData writes the current sectors back as an array under the same entry
 * name. Replacing the collection through Sectors notifies listeners, while equality ignores the
 * order of sectors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using DRAREREX.Framework.Utility;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class DirectionParameter : SerializableParameter
    {
        #region Constructors

        public DirectionParameter()
        {
            // The first sector runs from -22.5 to 22.5, so it spans zero; each following sector
            // starts where the previous one ends, and the last ends at 337.5.
            _sectors = new List<Pair<float, float>>
            {
                new Pair<float, float>(-22.5f, 22.5f), //NORTH
                new Pair<float, float>(22.5f, 67.5f), //NORTH_EAST
                new Pair<float, float>(67.5f, 112.5f), //EAST
                new Pair<float, float>(112.5f, 157.5f), //SOUTH_EAST
                new Pair<float, float>(157.5f, 202.5f), //SOUTH
                new Pair<float, float>(202.5f, 247.5f), //SOUTH_WEST
                new Pair<float, float>(247.5f, 292.5f), //WEST
                new Pair<float, float>(292.5f, 337.5f) //NORTH_WEST
            };
        }

        public DirectionParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            _sectors = info.GetValue<Pair<float, float>[]>(ENTRY_DIRECTION);
        }

        #endregion

        #region Public methods and properties

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // ToArray takes a snapshot of whatever enumerable Sectors holds, so any collection
            // type assigned through the setter is stored as an array.
            info.AddValue<Pair<float, float>[]>(ENTRY_DIRECTION, _sectors.ToArray());
        }

        public IEnumerable<Pair<float, float>> Sectors
        {
            get
            {
                return _sectors;
            }

            set
            {
                // Only a different reference counts as a change; changing the contents of the
                // collection already held raises no notification.
                if (!ReferenceEquals(_sectors, value))
                {
                    _sectors = value;
                    OnPropertyChanged(() => Sectors);
                }
            }
        }

        public override string ToString()
        {
            List<string> elements = Sectors.Select(pair => String.Format("({0},{1})", pair.First.ToString(CultureInfo.InvariantCulture), pair.Second.ToString(CultureInfo.InvariantCulture))).ToList();
            return String.Format("Enabled - {0}, Direction - {1}", Enabled, string.Join(" + ", elements));
        }

        public override bool Equals(object obj)
        {
            DirectionParameter other = obj as DirectionParameter;
            // Sector order is ignored: the counts must match and every sector here must appear
            // somewhere in other, so (0,45)+(45,90) equals (45,90)+(0,45).
            return base.Equals(obj) && Sectors.Count() == other.Sectors.Count() && Sectors.All(sector => other.Sectors.Any(otherSector => otherSector.Equals(sector)));
        }

        public override int GetHashCode()
        {
            return HashCodeUtility.GetHashForObjects(base.GetHashCode(), Sectors);
        }
        #endregion

        #region Private members

        private const string ENTRY_DIRECTION = "Direction";

        private IEnumerable<Pair<float, float>> _sectors;

        #endregion
    }
}
