/*
 * An enum with three explicit values, zero meaning not defined.
 */
namespace DBManager
{
    public enum TypeOffParameter
    {
        NotDefined = 0,
        Folder = 1,
        Path = 2
    }
}
