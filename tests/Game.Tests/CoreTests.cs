using Core.Security;
using Xunit;

public class CoreTests
{
    [Fact]
    public void CypherShiftsLettersAndDigitsAndKeepsTheRest()
    {
        // 'a' and 'b' move six places; '5' (index 57) wraps round to index 1, 'b'.
        Assert.Equal("g h-b", Cypher.getStringCypher("a b-5", 6));
    }
}
