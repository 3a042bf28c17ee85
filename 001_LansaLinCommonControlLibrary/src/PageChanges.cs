/// <summary>
/// Page navigation targets, from the first page to the last, numbered 0 through 4.
/// </summary>
internal enum PageChanges
{
    First = 0,
    Previous = 1,
    Current = 2,
    Next = 3,
    Last = 4,
}
