namespace LansaLin.Entities
{
    /// <summary>
    /// How a patrol group plays: in the selected cell, across all cells, or looping.
    /// </summary>
    public enum PatrolGroupRunTypeEnum
    {
        SingleCell,
        AllCells,
        Loop
    }
}
