/// <summary>
/// Extra parameter source for stored procedure calls; null properties add no parameters.
/// </summary>
public class Common
{
    public string TotalQuery { get; set; }
    public string sVal { get; set; }
}
