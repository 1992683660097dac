namespace BussinessRules
{
    /// <summary>
    /// The pages create it before they build their SQL; they call none of its members, and
    /// their values go into the SQL as parameters.
    /// </summary>
    public class injection
    {
    }
}
