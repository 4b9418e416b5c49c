/*
 * Each case sets up a connected table inside a new domain, closes the main window and records
 * there whether the peer saw end of stream with no forms left; the outer test reads that record
 * and unloads the domain.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DNDVirtualTable.Tests
{
    /// <summary>
    /// Closing ends the program through Application.Exit, so each case runs in an application
    /// domain of its own and leaves the other tests' windows alone.
    /// </summary>
    public class ClosingTests
    {
        private static void InOwnDomain(CrossAppDomainDelegate test)
        {
            // Reuses the current domain's setup so the new domain loads from the same application
            // base as the tests.
            AppDomain domain = AppDomain.CreateDomain("closing", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(test);
                Assert.Equal("ended", domain.GetData("result"));
            }
            finally
            {
                // Unloading in finally frees the domain and whatever it left open even when the
                // case fails.
                AppDomain.Unload(domain);
            }
        }

        private static void Ended(bool hungUp)
        {
            AppDomain.CurrentDomain.SetData("result", hungUp && Application.OpenForms.Count == 0 ? "ended" : "still open");
        }

        [Fact]
        public void ClosingTheSheetHangsUpAndEndsTheProgram()
        {
            InOwnDomain(() =>
            {
                var player = new PlayerTableTests();
                player.LoadCharacter();
                player.Connect(ConnectionConstants.ConnectionRecieved);
                player.ReadCharacter();

                Sheet.Instance.Close();
                // Read returns -1 once the program has closed its end of the connection.
                Ended(TestUi.Pump(() => player.reader.Read()) == -1);
            });
        }

        [Fact]
        public void ClosingTheDMScreenHangsUpOnEveryPlayerAndEndsTheProgram()
        {
            InOwnDomain(() =>
            {
                DMTableTests.Player player = new DMTableTests().Join();

                DMScreen.Instance.Close();
                Ended(TestUi.Pump(() => player.Reader.Read()) == -1);
            });
        }
    }
}
