namespace LansaLin.Entities
{
    /// <summary>
    /// Whether a patrol group is idle (None) or in its normal running state.
    /// </summary>
    public enum PatrolGroupStatusEnum
    {
        None,
        Normal
    }
}
