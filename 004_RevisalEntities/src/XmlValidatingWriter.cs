/*
 * Wraps an XmlWriter so that everything written through it is checked against an XmlSchemaSet in
 * step with the output. Each call goes to the inner writer, and a push-style XmlSchemaValidator
 * gets the same events. An element's start is held until its first text, whitespace, child or end
 * arrives, because only then are all its attributes, including xsi:type and xsi:nil, known. While
 * an attribute is open, its text is buffered in value. The depth counter lets the root be checked
 * against the target namespace and ends validation when the root closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Revisal.Entities
{
	/// <summary>
	/// Passes every write to the inner writer and validates the same content against the schemas
	/// while it is written; a violation throws XmlSchemaValidationException.
	/// </summary>
	public class XmlValidatingWriter : XmlWriter
	{
		/// <summary>
		/// Attributes in this namespace are namespace declarations, not data, so they are written
		/// out but never validated.
		/// </summary>
		private const string XmlnsNamespace = "http://www.w3.org/2000/xmlns/";
		private readonly XmlWriter inner;
		private readonly string targetNamespace;
		private readonly XmlSchemaValidator validator;
		// Resolves the prefixes given here to the namespaces of xsi:type values.
		private readonly XmlNamespaceManager typeNamespaces = new XmlNamespaceManager(new NameTable());
		/// <summary>
		/// Attributes of the pending element, as local name, namespace and value, held until
		/// EndOfAttributes hands them to the validator.
		/// </summary>
		private readonly List<string[]> attributes = new List<string[]>();
		private readonly StringBuilder value = new StringBuilder();
		// Element and attribute being written: local name, namespace (and prefix for attributes).
		private string[] element, attribute;
		private string xsiType, xsiNil;
		/// <summary>
		/// depth counts open elements; prefixes numbers the generated prefixes p0, p1 and so on.
		/// </summary>
		private int depth, prefixes;

		public XmlValidatingWriter(XmlWriter inner, XmlSchemaSet schemas, string targetNamespace)
		{
			this.inner = inner;
			this.targetNamespace = targetNamespace;
			// The validator resolves qualified names through typeNamespaces, so the xsi:type
			// values built by WriteQualifiedName must use prefixes registered there. Initialize
			// has to run before the first ValidateElement.
			validator = new XmlSchemaValidator(typeNamespaces.NameTable, schemas, typeNamespaces, XmlSchemaValidationFlags.None);
			validator.Initialize();
		}

		public override WriteState WriteState { get { return inner.WriteState; } }

		public override void Flush() { inner.Flush(); }

		public override string LookupPrefix(string ns) { return inner.LookupPrefix(ns); }

		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			EndOfAttributes();
			// depth is 0 only before the root, so only the outermost element's namespace is
			// checked; the increment happens even when the check passes.
			if (depth++ == 0 && ns != targetNamespace)
				throw new XmlSchemaValidationException("Elementul radacina " + localName + " nu este in spatiul de nume " + targetNamespace);
			element = new[] { localName, ns ?? "" };
			inner.WriteStartElement(prefix, localName, ns);
		}

		public override void WriteStartAttribute(string prefix, string localName, string ns)
		{
			attribute = new[] { localName, ns ?? "", prefix };
			value.Clear();
			inner.WriteStartAttribute(prefix, localName, ns);
		}

		public override void WriteEndAttribute()
		{
			string localName = attribute[0], ns = attribute[1], prefix = attribute[2];
			// xsi:type and xsi:nil are not validated as attributes but kept for ValidateElement; a
			// repeat on the same element replaces the earlier value.
			if (ns == XmlSchema.InstanceNamespace)
			{
				if (localName == "type") xsiType = value.ToString();
				if (localName == "nil") xsiNil = value.ToString();
			}
			else if (ns != XmlnsNamespace && prefix != "xmlns" && localName != "xmlns")
			{
				// Only ordinary attributes reach here; declarations caught by namespace, by the
				// xmlns prefix or by a bare xmlns name are left out.
				attributes.Add(new[] { localName, ns, value.ToString() });
			}
			attribute = null;
			inner.WriteEndAttribute();
		}

		public override void WriteQualifiedName(string localName, string ns)
		{
			// The validator can resolve a namespace only through a prefix known to typeNamespaces:
			// an existing one is reused, otherwise a new one is added. For example, the first
			// namespace becomes p0 and the buffer gets "p0:Name"; an empty namespace stays
			// unprefixed.
			var prefix = string.IsNullOrEmpty(ns) ? null : typeNamespaces.LookupPrefix(ns);
			if (prefix == null && !string.IsNullOrEmpty(ns))
			{
				typeNamespaces.AddNamespace(prefix = "p" + prefixes++, ns);
			}
			Append(prefix == null ? localName : prefix + ":" + localName);
			// The inner writer still picks its own prefix for the output; only the validator sees
			// the pN form.
			inner.WriteQualifiedName(localName, ns);
		}

		public override void WriteEndElement()
		{
			EndElement();
			inner.WriteEndElement();
		}

		public override void WriteFullEndElement()
		{
			EndElement();
			inner.WriteFullEndElement();
		}

		public override void WriteString(string text)
		{
			Append(text);
			inner.WriteString(text);
		}

		public override void WriteWhitespace(string ws)
		{
			if (attribute != null)
			{
				value.Append(ws);
			}
			else
			{
				EndOfAttributes();
				// Whitespace outside an attribute ends a pending start tag first, so the validator
				// gets the element before its content.
				validator.ValidateWhitespace(ws);
			}
			inner.WriteWhitespace(ws);
		}

		public override void WriteCData(string text) { Append(text); inner.WriteCData(text); }
		public override void WriteCharEntity(char ch) { Append(ch.ToString()); inner.WriteCharEntity(ch); }
		/// <summary>
		/// The pair is rebuilt high then low, the order of UTF-16 text, while the inner call keeps
		/// its low, high argument order.
		/// </summary>
		public override void WriteSurrogateCharEntity(char lowChar, char highChar) { Append(new string(new[] { highChar, lowChar })); inner.WriteSurrogateCharEntity(lowChar, highChar); }
		public override void WriteChars(char[] buffer, int index, int count) { WriteString(new string(buffer, index, count)); }
		public override void WriteRaw(string data) { Append(data); inner.WriteRaw(data); }
		public override void WriteRaw(char[] buffer, int index, int count) { WriteRaw(new string(buffer, index, count)); }
		public override void WriteBase64(byte[] buffer, int index, int count) { Append(Convert.ToBase64String(buffer, index, count)); inner.WriteBase64(buffer, index, count); }
		/// <summary>
		/// These calls only pass through; the validator sees none of them.
		/// </summary>
		public override void WriteEntityRef(string name) { inner.WriteEntityRef(name); }
		public override void WriteComment(string text) { inner.WriteComment(text); }
		public override void WriteProcessingInstruction(string name, string text) { inner.WriteProcessingInstruction(name, text); }
		public override void WriteDocType(string name, string pubid, string sysid, string subset) { inner.WriteDocType(name, pubid, sysid, subset); }
		public override void WriteStartDocument() { inner.WriteStartDocument(); }
		public override void WriteStartDocument(bool standalone) { inner.WriteStartDocument(standalone); }
		public override void WriteEndDocument() { inner.WriteEndDocument(); }

		private void Append(string text)
		{
			// Text written while an attribute is open belongs to its value. Otherwise the first
			// text closes the pending start tag.
			if (attribute != null)
			{
				value.Append(text);
				return;
			}
			EndOfAttributes();
			validator.ValidateText(text ?? "");
		}

		/// <summary>
		/// The start of an element is validated once all its attributes are known, since xsi:type
		/// and xsi:nil come as attributes.
		/// </summary>
		private void EndOfAttributes()
		{
			// Nothing is pending once the start tag has been validated, for example on the second
			// text run inside the same element.
			if (element == null) return;
			validator.ValidateElement(element[0], element[1], null, xsiType, xsiNil, null, null);
			foreach (var a in attributes)
			{
				validator.ValidateAttribute(a[0], a[1], a[2], null);
			}
			validator.ValidateEndOfAttributes(null);
			element = null;
			// Cleared so the next element does not inherit this one's xsi values or attributes.
			xsiType = xsiNil = null;
			attributes.Clear();
		}

		private void EndElement()
		{
			EndOfAttributes();
			validator.ValidateEndElement(null);
			// Once the root closes, the validation run is ended.
			if (--depth == 0) validator.EndValidation();
		}
	}
}
