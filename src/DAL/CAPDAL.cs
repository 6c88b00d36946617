namespace CAPDAL
{
    /// <summary>The college system's general data layer; the bill generation page constructs it.</summary>
    public class CAPDAL
    {
    }
}
