/*
 * Checks which log entries the automatonLog section keeps. Each test parses XML text into a
 * document, passes its root element to the section handler, and inspects the config that comes
 * back.
 */
using System.Xml;
using StateSharp.Runtime;
using Xunit;

public class AutomatonLogConfigTests
{
    static AutomatonLogConfig Create(string section)
    {
        XmlDocument document = new XmlDocument();
        document.LoadXml(section);
        return (AutomatonLogConfig)new AutomatonLogConfigurationSectionHandler().Create(null, null, document.DocumentElement);
    }

    [Fact]
    public void InstanceRules()
    {
        AutomatonLogConfig config = Create(@"<automatonLog>
            <automatonLogInstance Name='Arm' File='arm.log' />
            <automatonLogInstance Name='Off' File='off.log' Enabled='false' />
            <automatonLogInstance Name='Upper' File='upper.log' Enabled='True' />
            <automatonLogInstance File='nameless.log' />
            <automatonLogInstance Name='Empty' File='' />
        </automatonLog>");
        // Of the five entries only Arm survives, as Assert.Single confirms. Off (Enabled='false'),
        // Upper (Enabled='True'), the entry without a Name and the one with an empty File are all
        // left out.
        Assert.Equal("arm.log", config["Arm"]);
        Assert.True(config.Contains("Arm"));
        Assert.Single(config);
        Assert.Null(config["Unknown"]);
    }

    [Fact]
    public void DisabledSection()
    {
        // When the root element itself has Enabled='false', the config ends up empty even though
        // it holds a valid instance.
        AutomatonLogConfig config = Create(@"<automatonLog Enabled='false'>
            <automatonLogInstance Name='Arm' File='arm.log' />
        </automatonLog>");
        Assert.Empty(config);
    }
}
