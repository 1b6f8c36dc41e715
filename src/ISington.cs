/// <summary>
/// A component SingtonMng owns: SingtonInit runs once, right after SingtonMng creates it.
/// </summary>
public interface ISington
{
    void SingtonInit();
}
