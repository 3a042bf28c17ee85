namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// Rights of the video-surveillance module over devices. The value is the first part of an
    /// operate code "first-second" (Operate.OperateCode): the device kind for the downloads (with
    /// MobileOperationPermissions.下载_229 second), the operation for live view (with the
    /// MobileOperationPermissions device second).
    /// </summary>
    public enum EquipmentPermissions
    {
        球机_下载_229 = 1,
        枪机_下载_229 = 2,
        抓拍机_下载_229 = 3,
        热成像球机_下载_229 = 4,
        热力图 = 300,
        编辑非相关性设备子区域_245 = 245,
        枪机_实时查看_223 = 223
    }
}
