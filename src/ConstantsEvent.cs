public class ConstantsEvent
{
    /// <summary>
    /// Flurry Analytics Flow Event
    /// </summary>
    public static void dispatchFlowEvent(FLOW pEvent)
    {
        // The FLOW id travels in the payload under the key "id".
        SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(EVENT.FLOW, "id", pEvent));
    }

    /// <summary>
    /// Basic event interface.
    /// </summary>
    public static void dispatchEvent(EVENT pEventId)
    {
        // Sends the event id with no payload keys.
        SoltaRa.instance.dispatcher.dispatchEvent(WMEvent.eventWithKeysAndObjects(pEventId));
    }
}
