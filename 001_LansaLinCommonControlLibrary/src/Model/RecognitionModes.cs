namespace LansaLin.CommonControlLibrary.Model
{
    /// <summary>
    /// 模式 车辆模式,人脸模式
    /// </summary>
    public enum RecognitionModes
    {
        /// <summary>
        /// 车辆
        /// </summary>
        Vehicle,

        /// <summary>
        /// 人脸
        /// </summary>
        Face,
    }
}
