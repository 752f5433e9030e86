namespace Dalrilia.DataAccessLayer
{
    /// <summary>An object kept as a row of the Dalrilia database, under its id.</summary>
    public partial interface IDbTable
    {
        int? Id { get; }
    }
}
