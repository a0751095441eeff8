using BriveTra.General;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriveTra.Tests
{
    /// <summary>Points the program at the stand-ins that test.sh starts on this machine.</summary>
    internal static class StandIns
    {
        public static readonly string SqlServer = Environment.GetEnvironmentVariable("BRIVETRA_SQLSERVER") ?? "127.0.0.1,14330";

        public static void Use()
        {
            PublicVariable.CnStringERP = $"Data Source={SqlServer};Initial Catalog=ERP;User ID=sa;Password=sa;Encrypt=False";
            PublicVariable.CnStringPOS = $"Data Source={SqlServer};Initial Catalog=POS;User ID=sa;Password=sa;Encrypt=False";
            PublicVariable.LastErr_ = "";
        }
    }
}
