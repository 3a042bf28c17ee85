namespace LansaLin.Service.ServerJsonModel.FaceReconition
{
    /// <summary>
    /// 设备树结构查询请求
    /// </summary>
    public class GetEquipmentTreeRequest:UrbanFaceServerRequestBase
    {

    }
}
