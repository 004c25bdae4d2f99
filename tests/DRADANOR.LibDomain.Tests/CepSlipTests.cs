using Xunit;
using DRADANOR.LibDomain.Validations;

namespace DRADANOR.LibDomain.Tests;

// The rest of V2 is in ValidationTests.cs.
public class CepSlipTests
{
    [Fact]
    public void V2_CepDotIsEscaped()
    {
        Assert.True("01.310-100".IsCep());
        Assert.False("01x310-100".IsCep());
    }
}
