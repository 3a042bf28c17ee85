namespace LansaLin.Entities.Enum
{
    /// <summary>
    /// The second part of an operate code "first-second": the device kinds whose live view may be
    /// opened, and the download operation.
    /// </summary>
    public enum MobileOperationPermissions
    {
        球机 = 1,
        枪机 = 2,
        抓拍机 = 3,
        热成像球机 = 4,
        人脸隐私抓拍机 = 5,
        警务通抓拍机 = 6,
        下载_229 = 229
    }
}
