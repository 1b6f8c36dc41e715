/// <summary>
/// A graphic that can switch to its grey material.
/// </summary>
public interface IGrayable
{
    void ChangeGray(int gray);
}
