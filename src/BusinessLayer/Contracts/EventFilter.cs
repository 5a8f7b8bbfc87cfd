using System;

namespace DRAREREX.BusinessLayer.Contracts
{
    /// <summary>
    /// Who initiated an event and what kind of event it is, in one value.
    /// </summary>
    [Flags]
    public enum EventFilter
    {
        InitiatedByOperator = 1,
        InitiatedByVideoDetector = 2,
        InitiatedByAudioDetector = 4,
        InitiatedBySensor = 8,
        Initiators = InitiatedByOperator | InitiatedByVideoDetector | InitiatedByAudioDetector | InitiatedBySensor,

        StartRecord = 16,
        EventTypes = StartRecord
    }
}
