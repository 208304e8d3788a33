/*
 * Builds a map from automaton name to log file path out of an XML configuration section. Create
 * filters the instance elements by their Enabled flags and fills the AutomatonLogConfig kept in a
 * field, then returns it.
 */
using System.Collections;
using System.Xml;

namespace StateSharp.Runtime
{
  public class AutomatonLogConfigurationSectionHandler : System.Configuration.IConfigurationSectionHandler
  {
    public object Create(object parent, object configContext, XmlNode section)
    {
      // A missing Enabled attribute counts as enabled. Any value other than "true" returns the map
      // with no entries read from this section.
      if (section.Attributes["Enabled"] == null || section.Attributes["Enabled"].Value == "true")
        {
          XmlNodeList nodeList = section.SelectNodes("automatonLogInstance[(not(@Enabled) or @Enabled = \"true\") and @Name]");

          foreach (XmlNode node in nodeList)
          {
            // The XPath already requires a Name attribute, so only File needs a null check. A
            // repeated name overwrites the earlier path.
            if (node.Attributes["File"] != null && node.Attributes["File"].Value != "" && node.Attributes["Name"].Value != "")
              automatonLogConfig[node.Attributes["Name"].Value] = node.Attributes["File"].Value;
          }
        }

        return automatonLogConfig;
    }

    AutomatonLogConfig automatonLogConfig = new AutomatonLogConfig();
  }

  public class AutomatonLogConfig : DictionaryBase
  {
    public string this[string automatonName]
    {
      get
      {
        // An unknown name yields null rather than throwing.
        return (string)Dictionary[automatonName];
      }
      set
      {
        Dictionary[automatonName] = value;
      }
    }

    public bool Contains(string automatonName)
    {
      return Dictionary.Contains(automatonName);
    }
  }
}
