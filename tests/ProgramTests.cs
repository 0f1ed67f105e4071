/*
 * Checks that Main returns exit code 1 when it cannot reach a server on loopback port 1.
 */
using Xunit;

namespace MigrationRunner.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainReturnsOneWhenItCannotConnect()
        {
            Assert.Equal(1, Program.Main(new[] { "Data Source=127.0.0.1,1;Initial Catalog=x;User ID=u;Password=p;Encrypt=False;Connect Timeout=3" }));
        }
    }
}
