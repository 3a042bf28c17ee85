namespace LansaLin.Models.Entities
{
    /// <summary>
    /// The search filter shared by the camera trees; the trees keep one and read none of its fields.
    /// </summary>
    public class SearchFilterModel
    {
    }
}
