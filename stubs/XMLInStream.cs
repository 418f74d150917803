// Working replacement for the XMLInStream reader: parses XML text, List visits each element of a
// tag in document order, and Attribute reads an attribute (chained) into an int, float or
// string. A missing attribute leaves the default value.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

public class XMLInStream
{
	readonly XElement element;

	public XMLInStream(string xml) { element = XDocument.Parse(xml).Root; }
	XMLInStream(XElement element) { this.element = element; }

	public XMLInStream List(string tag, Action<XMLInStream> action)
	{
		foreach (var e in element.DescendantsAndSelf(tag).ToList()) action(new XMLInStream(e));
		return this;
	}

	string Raw(string name) { return element.Attribute(name)?.Value; }

	public XMLInStream Attribute(string name, out string value) { value = Raw(name) ?? ""; return this; }
	public XMLInStream Attribute(string name, out int value)
	{
		int.TryParse(Raw(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		return this;
	}
	public XMLInStream Attribute(string name, out float value)
	{
		float.TryParse(Raw(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return this;
	}
}
