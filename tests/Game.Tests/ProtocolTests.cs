/*
 * Both tests call the game's static converters with no session running. One turns a parsed LitJson
 * reply into nested UnityScript arrays; the other builds a command from a method name and its
 * params.
 */
using LitJson;
using Xunit;
using Array = UnityScript.Lang.Array;

// The request and reply forms of the client-server protocol, through the game's own code.
public class ProtocolTests
{
    [Fact]
    public void ReplyBecomesNestedArraysAndDropsBooleans()
    {
        // Traced: true becomes null in info[0], 5 stays an int and 1.5 becomes the float 1.5f.
        Array reply = core.ProcessJsonToArray(JsonMapper.ToObject("[[18,0],[0,0,[\"alice\",5,1.5]],[true,\"x\"]]"));

        Array head = (Array)reply[0];
        Assert.Equal(18, head[0]);
        Array game = (Array)reply[1];
        Array row = (Array)game[2];
        Assert.Equal("alice", row[0]);
        Assert.Equal(5, row[1]);
        Assert.Equal(1.5f, row[2]);
        Array info = (Array)reply[2];
        Assert.Null(info[0]);
        Assert.Equal("x", info[1]);
    }

    [Fact]
    public void CommandCarriesTheMethodIdAndParams()
    {
        Array param = new Array();
        param.push(3);
        Array cmd = @base.ParseToNetCmdArr("shop", param);
        // "shop" maps to id 18, so the command serializes as the id, then the params array.
        Assert.Equal("[18,[3]]", JsonMapper.ToJson(cmd));
        Assert.Equal(992, @base.NetStrToNetID("checkcdkey"));
        Assert.Null(@base.ParseToNetCmdArr("nosuchmethod", param));
    }
}
