/*
 * Mounting styles for parts; UNKNOWN is the zero default.
 */
namespace MyParts.Model
{
    /// <summary>
    /// Package/Mount
    /// </summary>
    public enum Mounts
    {
        UNKNOWN,
        THT,
        SMD,
        STUD,
        OTHER
    }
}
