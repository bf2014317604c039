using Xunit;
using Com.Zensalix.Common.Util;

namespace Com.Zensalix.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void Runs()
		{
			Assert.True(StringUtils.IsNotEmpty("a"));
		}
	}
}
