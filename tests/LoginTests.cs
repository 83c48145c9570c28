using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("broker")]
public class LoginTests
{
    static Session TryLogin(string user, string password)
    {
        var s = new Session();
        s.Api.login(user, password, Session.WebService);
        return s;
    }

    [Fact]
    public void LoginOutcomes()
    {
        using (Session s = TryLogin("DEMO01", "1111"))
        {
            Assert.True(s.Api.loginStatusFlag);
            Assert.Equal(new[] { "登入成功!" }, s.All("loginStatus"));
            Assert.Contains(s.Events("FutureData"), f => f[1] == "TXFL6" && f[0] == "TXF");
            Assert.Contains(s.Events("OptionData"), o => o[1] == "TXO17500X6" && o[4] == "P" && o[5] == "17500");
            // The certificate device has no certificate: the expiry check after login reports it.
            Assert.Contains("1000001:您的憑證異常\n", s.All("Error"));
        }
        foreach (var wrong in new[]
        {
            new[] { "DEMO01", "9999", "密碼錯誤,請重新輸入!" },
            new[] { "nobody", "1111", "查無此使用者,請重新輸入!" },
            new[] { "DEMO01", " ", "密碼不能為空!" },
            new[] { "DEMO03", "3333", "此帳號無API登入權限!" },
        })
        {
            Session s = TryLogin(wrong[0], wrong[1]);
            Assert.False(s.Api.loginStatusFlag);
            Assert.Equal(new[] { wrong[2] }, s.All("loginStatus"));
        }
    }

    [Fact]
    public void AfterLoginTheAccountsAndContractSizesAreThereAndLogoutEndsIt()
    {
        Session s = Session.LoggedIn("DEMO02", "2222");
        Assert.Equal(new[] { "1000002" }, s.Api.UserOrderSet);
        Assert.Equal(200m, s.Api.getCntsize("TXF"));
        Assert.Equal(0m, s.Api.getCntsize("TXFL6"));

        s.Api.logout();
        Assert.False(s.Api.loginStatusFlag);
        Assert.Equal("登出成功!", s.All("loginStatus").Last());
        s.Api.regItem("TXFL6");
        Assert.Equal("尚未登入!", s.All("Error").Last());

        // The logs were closed by the logout; the next login writes its settings to the same order log again.
        s.Api.login("DEMO02", "2222", Session.WebService);
        s.Api.logout();
        string logs = Path.Combine(Repo.Output, "c:", "VendorSystem", "Broker", "API(Legal)");
        Assert.Contains(Directory.GetFiles(logs, "order_*.log"), f => Regex.Matches(File.ReadAllText(f), "InternetMode:").Count == 2);
    }
}
