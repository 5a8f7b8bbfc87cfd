/*
 * Wraps an EventFilter flags value, in which some bits select event types and others select
 * initiators, together with an initiator name. EventType and Initiator read their bit group
 * through the matching mask. The EventType setter and SetInitiator rewrite one group and leave the
 * other bits untouched. The filter is stored as an Int32 and the name as a string.
 */
using System;
using System.Runtime.Serialization;

using DRAREREX.BusinessLayer.Contracts;
using DRAREREX.Framework.Utility;

using EventFilter = DRAREREX.BusinessLayer.Contracts.EventFilter;

namespace DRAREREX.System.MomentQuest.Model.Criterion.Parameters
{
    [Serializable]
    public class EventFilterParameter : SerializableParameter
    {
        #region Constructors

        public EventFilterParameter()
        { }

        public EventFilterParameter(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Public methods and properties

        public EventFilter Filter
        {
            get
            {
                return _filter;
            }

            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    OnPropertyChanged();
                }
            }
        }

        public EventFilter EventType
        {
            get
            {
                return Filter & EventFilter.EventTypes;
            }

            set
            {
                // & binds tighter than |, so this is (Filter without event-type bits) | (value's
                // event-type bits); bits of value outside EventTypes are dropped, and the
                // assignment goes through Filter, so an unchanged result raises nothing.
                Filter = Filter & ~EventFilter.EventTypes | value & EventFilter.EventTypes;
            }
        }

        public EventFilter Initiator
        {
            get
            {
                return Filter & EventFilter.Initiators;
            }
        }

        /// <summary>
        /// Replaces the initiator bits and the name together, writing the fields directly so that
        /// one notification covers both; it is raised only if either part changed.
        /// </summary>
        public void SetInitiator(EventFilter type, string name)
        {
            var filter = Filter & ~EventFilter.Initiators | type & EventFilter.Initiators;
            if (filter != _filter || name != _initiator)
            {
                _filter = filter;
                _initiator = name;
                OnPropertyChanged();
            }
        }

        public string InitiatorName
        {
            get
            {
                return _initiator;
            }

            set
            {
                if (_initiator != value)
                {
                    _initiator = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// The default filter enables the four initiator kinds and StartRecord.
        /// </summary>
        [Serialize("Filter", Type = typeof(Int32))]
        private EventFilter _filter = EventFilter.InitiatedByOperator | EventFilter.InitiatedByVideoDetector |
                                      EventFilter.InitiatedByAudioDetector | EventFilter.InitiatedBySensor | EventFilter.StartRecord;
        [Serialize("Initiator")]
        private String _initiator = String.Empty;
    }
}
