namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// The second part of an operate code "first-second" for the device operations, after the device
    /// kind (EquipmentPermissions).
    /// </summary>
    public enum EquipmentOperationPermissions
    {
        球机_删除_223 = 223
    }
}
