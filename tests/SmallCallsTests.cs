// J29: small public calls.
using Xunit;

public class SmallCallsTests : GameTest
{
    [Fact]
    public void EmailValidatorAcceptsAnAddressAndRefusesBadOrEmptyOnes()
    {
        Assert.True(emailValidator.IsValidEmail("rider.one@mail.example.com"));
        Assert.False(emailValidator.IsValidEmail("rider.one@mail"));
        Assert.False(emailValidator.IsValidEmail(""));
        Assert.False(emailValidator.IsValidEmail(null));
    }
}
