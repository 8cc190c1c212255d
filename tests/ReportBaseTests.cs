using Nordavo.Shared;
using Xunit;

namespace Nordavo.Tests
{
    public class ReportBaseTests
    {
        [Fact]
        public void NestedKeysAreKeptAndStatusesRendered()
        {
            var report = new ReportBase("Diagnostic");
            report.AddOrChangeItem(@"Line\Speed", 512);
            report.AddOrChangeItem(@"Line\State", Status.Successfully);
            report.AddOrChangeItem("Login", Status.AuthorizationError);

            Assert.Equal(512, report.GetValue<int>(@"Line\Speed"));
            Assert.Equal("Успешно", report.ValueToString(@"Line\State"));
            Assert.Equal("<b>Ошибка авторизации</b>", report.ValueToString("Login"));
            Assert.Equal(string.Empty, report.ValueToString(@"Line\Missing"));
            Assert.Equal("Успешно", report.ToXmlDocument("Report").SelectSingleNode("Report/Line/State").InnerText);
        }
    }
}
