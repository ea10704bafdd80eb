/// <summary>
/// Built in the interface constructor and passed with every send.
/// </summary>
public class ROVSettings
{
}
