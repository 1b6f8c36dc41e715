/// <summary>
/// Plain holder for a numeric code and a string data payload.
/// </summary>
public class JsonBean
{
    public int code;
    public string data;
}
