/*
 * Two enums, one for connection lifetime and one for provider choice, each with explicit integer
 * values starting at zero.
 */
namespace QuabeLor.DataAccess
{
    public enum ConnectionState
    {
        KeepOpen = 0,
        CloseOnExit = 1,
    }

    public enum Providers
    {
        SqlServer = 0,
        OleDb = 1,
        Oracle = 2,
        ODBC = 3,
        ConfigDefined = 4
    }
}
