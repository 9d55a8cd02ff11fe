/// <summary>
/// Pairs a chassis item with a sender port, and isSimilarTo compares both fields, given either
/// another instance or the two values.
/// </summary>
public class ChassisPortData
{
    public CHASSIS_ITEM item;

    public CHASSIS_SENDER port;

    public ChassisPortData(CHASSIS_ITEM pItem, CHASSIS_SENDER pPort)
    {
        item = pItem;
        port = pPort;
    }

    public bool isSimilarTo(ChassisPortData pPortData)
    {
        return this.item == pPortData.item && this.port == pPortData.port;
    }

    public bool isSimilarTo(CHASSIS_ITEM pItem, CHASSIS_SENDER pPort)
    {
        return this.item == pItem && this.port == pPort;
    }
}
