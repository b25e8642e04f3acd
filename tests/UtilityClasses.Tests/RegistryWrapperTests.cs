namespace UtilityClasses.Tests
{
    using System;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Tests of RegistryWrapper on the registry itself, each under a key of its own below Software.
    /// </summary>
    public sealed class RegistryWrapperTests : IDisposable
    {
        /// <summary>
        /// The key below Software that this test works under and deletes afterwards.
        /// </summary>
        private readonly string m_strTestKey = "UtilityClassesTests" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// The wrapper under test, with the test's key as its path.
        /// </summary>
        private readonly RegistryWrapper m_registryWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistryWrapperTests"/> class.
        /// </summary>
        public RegistryWrapperTests()
        {
            this.m_registryWrapper = new RegistryWrapper(this.m_strTestKey + "\\");
        }

        /// <summary>
        /// Deletes the test's key with all below it.
        /// </summary>
        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree("Software\\" + this.m_strTestKey, false);
        }

        /// <summary>
        /// Both write forms create the missing keys, then set and update the value.
        /// </summary>
        [Fact]
        public void WriteCreatesTheKeysAndSetsOrUpdatesTheValue()
        {
            this.m_registryWrapper.MyAppWriteRegistryKey("Location", "write-only", "Video", "UpdatesLocation", "K:\\");
            Assert.Equal("K:\\", this.ReadStored("Video", "UpdatesLocation"));

            Assert.True(this.m_registryWrapper.MyAppWriteRegistryKeyClient("Location", "write-only", "Video", "UpdatesLocation", "L:\\"));
            Assert.Equal("L:\\", this.ReadStored("Video", "UpdatesLocation"));
        }

        /// <summary>
        /// Both read forms give the stored value of its own kind, never the default, and leave it stored.
        /// </summary>
        [Fact]
        public void ReadGivesTheStoredValueAndKeepsIt()
        {
            this.m_registryWrapper.MyAppWriteRegistryKey("Location", "write-only", "Video", "Count", 42);

            Assert.Equal(42, this.m_registryWrapper.MyAppReadRegistryKey("Location", "read-write-default", "Video", "Count", "Not Set"));
            Assert.Equal(42, this.m_registryWrapper.MyAppReadRegistryKeyClient("Location", "read-write-exception", "Video", "Count", "Not Set"));
            Assert.Equal(42, this.ReadStored("Video", "Count"));
        }

        /// <summary>
        /// A missing key or value reads as the default, which is stored under the write modes alone.
        /// </summary>
        /// <param name="strMode">
        /// The read mode
        /// </param>
        /// <param name="bStored">
        /// Whether the default is stored under that mode
        /// </param>
        [Theory]
        [InlineData("read-only", false)]
        [InlineData("read-write-default", true)]
        [InlineData("read-write-exception", true)]
        public void MissingValueReadsAsTheDefaultStoredUnderWriteModes(string strMode, bool bStored)
        {
            Assert.Equal("Not Set", this.m_registryWrapper.MyAppReadRegistryKey("Location", strMode, "Video", "A", "Not Set"));
            Assert.Equal(bStored ? "Not Set" : null, this.ReadStored("Video", "A"));

            this.m_registryWrapper.MyAppWriteRegistryKey("Location", "write-only", "Audio", "Other", 1);
            Assert.Equal("Not Set", this.m_registryWrapper.MyAppReadRegistryKeyClient("Location", strMode, "Audio", "B", "Not Set"));
            Assert.Equal(bStored ? "Not Set" : null, this.ReadStored("Audio", "B"));
        }

        /// <summary>
        /// The path and the additional subkey are joined with no separator between them.
        /// </summary>
        [Fact]
        public void PathAndSubKeyAreJoinedAsTheyStand()
        {
            RegistryWrapper registryWrapper = new RegistryWrapper(this.m_strTestKey + "\\App");
            registryWrapper.MyAppWriteRegistryKey("Location", "write-only", "Video", "UpdatesLocation", "K:\\");

            Assert.Equal("K:\\", this.ReadStored("AppVideo", "UpdatesLocation"));
        }

        /// <summary>
        /// A null value is not stored: the Client write answers false, the other throws under
        /// read-write-exception alone.
        /// </summary>
        [Fact]
        public void NullValueIsNotStoredAndTheFailureIsReported()
        {
            Assert.False(this.m_registryWrapper.MyAppWriteRegistryKeyClient("Location", "read-write-exception", "Video", "UpdatesLocation", null));
            this.m_registryWrapper.MyAppWriteRegistryKey("Location", "read-write-default", "Video", "UpdatesLocation", null);
            Assert.ThrowsAny<ArgumentException>(() => this.m_registryWrapper.MyAppWriteRegistryKey("Location", "read-write-exception", "Video", "UpdatesLocation", null));

            Assert.Null(this.ReadStored("Video", "UpdatesLocation"));
        }

        /// <summary>
        /// Reads a value straight from the registry under the test's key.
        /// </summary>
        /// <param name="strSubKey">
        /// The subkey below the test's key
        /// </param>
        /// <param name="strKeyName">
        /// The name of the value
        /// </param>
        /// <returns>
        /// The stored value, or null when the key or the value is missing
        /// </returns>
        private object ReadStored(string strSubKey, string strKeyName)
        {
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\" + this.m_strTestKey + "\\" + strSubKey))
            {
                return registryKey == null ? null : registryKey.GetValue(strKeyName);
            }
        }
    }
}
