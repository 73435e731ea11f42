using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace LANROREX
{
	/// <summary>
	/// Maps Calib_data to and from the calibration database XML. Each calib_data element under the
	/// calibration_database root carries the data's id (its settings signature) and holds a
	/// settings and a data element. Every public field is a child element of its own name; arrays
	/// hold "item" elements and give their lengths, and a value stored under a wider declared type
	/// (the boxed option and measurement entries) names its type. A null field writes no element.
	/// </summary>
	internal class ANAdapter
	{
		/// <summary>
		/// Replaces the calib_data element with the same id, or adds one.
		/// </summary>
		public static bool UpdateCalibData(XDocument xmlCalibDatabase, Calib_data calib_data)
		{
			XElement xmlroot = xmlCalibDatabase.Root;
			if (xmlroot == null || calib_data == null)
				return false;
			XElement xmlCalibData = new XElement("calib_data", new XAttribute("id", calib_data.id ?? ""));
			xmlCalibData.Add(ToXml("settings", calib_data.settings, typeof(Settings)));
			xmlCalibData.Add(ToXml("data", calib_data.data, typeof(Data)));
			XElement found = FindCalibData(xmlCalibDatabase, calib_data.id);
			if (found != null)
				found.ReplaceWith(xmlCalibData);
			else
				xmlroot.Add(xmlCalibData);
			return true;
		}

		/// <summary>
		/// Fills calib_data's settings and data from the element with its id; false when none.
		/// </summary>
		public static bool ReadCalibData(XDocument xmlCalibDatabase, Calib_data calib_data)
		{
			XElement found = FindCalibData(xmlCalibDatabase, calib_data.id);
			if (found == null)
				return false;
			if (found.Element("settings") != null)
				calib_data.settings = LoadXmlSettings(found.Element("settings"));
			calib_data.data = (Data)FromXml(found.Element("data"), typeof(Data), null);
			return true;
		}

		public static bool DeleteCalibData(XDocument xmlCalibDatabase, Calib_data calib_data)
		{
			XElement found = FindCalibData(xmlCalibDatabase, calib_data.id);
			if (found == null)
				return false;
			found.Remove();
			return true;
		}

		public static Settings LoadXmlSettings(XElement xmlSettings)
		{
			return (Settings)FromXml(xmlSettings, typeof(Settings), null);
		}

		public static Data LoadXmlData(XElement xmlData)
		{
			return (Data)FromXml(xmlData, typeof(Data), null);
		}

		private static XElement FindCalibData(XDocument xmlCalibDatabase, string id)
		{
			if (xmlCalibDatabase.Root == null)
				return null;
			return xmlCalibDatabase.Root.Elements("calib_data").FirstOrDefault(e => (string)e.Attribute("id") == (id ?? ""));
		}

		private static XElement ToXml(string name, object value, Type declaredType)
		{
			if (value == null)
				return null;
			Type type = value.GetType();
			XElement xml = new XElement(name);
			if (type != declaredType)
				xml.SetAttributeValue("type", type.FullName);
			if (type == typeof(double))
				xml.Value = ((double)value).ToString("R", CultureInfo.InvariantCulture);
			else if (type == typeof(float))
				xml.Value = ((float)value).ToString("R", CultureInfo.InvariantCulture);
			else if (type.IsPrimitive || type.IsEnum || type == typeof(string))
				xml.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
			else if (type.IsArray)
			{
				Array array = (Array)value;
				xml.SetAttributeValue("lengths", string.Join(",", Enumerable.Range(0, array.Rank).Select(d => array.GetLength(d))));
				foreach (object item in array)
					xml.Add(ToXml("item", item, type.GetElementType()) ?? new XElement("item", new XAttribute("null", true)));
			}
			else
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
					xml.Add(ToXml(field.Name, field.GetValue(value), field.FieldType));
			}
			return xml;
		}

		/// <summary>
		/// An object already present (a readonly field's) is filled in place.
		/// </summary>
		private static object FromXml(XElement xml, Type declaredType, object existing)
		{
			if (xml == null)
				return existing;
			if (xml.Attribute("null") != null)
				return null;
			Type type = declaredType;
			if (xml.Attribute("type") != null)
			{
				string typeName = (string)xml.Attribute("type");
				type = typeof(ANAdapter).Assembly.GetType(typeName) ?? typeof(QDCMTYPES.PCCM).Assembly.GetType(typeName) ?? Type.GetType(typeName, true);
			}
			if (type == typeof(string))
				return xml.Value;
			if (type.IsEnum)
				return Enum.Parse(type, xml.Value);
			if (type.IsPrimitive)
				return Convert.ChangeType(xml.Value, type, CultureInfo.InvariantCulture);
			if (type.IsArray)
			{
				int[] lengths = ((string)xml.Attribute("lengths")).Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Array array = Array.CreateInstance(type.GetElementType(), lengths);
				int i = 0;
				foreach (XElement item in xml.Elements("item"))
				{
					object v = FromXml(item, type.GetElementType(), null);
					if (array.Rank == 1)
						array.SetValue(v, i);
					else
						array.SetValue(v, i / lengths[1], i % lengths[1]);
					++i;
				}
				return array;
			}
			object obj = existing;
			if (obj == null)
				obj = (type.GetConstructor(BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null) != null) ? Activator.CreateInstance(type) : FormatterServices.GetUninitializedObject(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				XElement child = xml.Element(field.Name);
				if (child == null)
					continue;
				object current = field.FieldType.IsValueType ? null : field.GetValue(obj);
				object v = FromXml(child, field.FieldType, (current != null && !current.GetType().IsArray && current.GetType() != typeof(string)) ? current : null);
				if (!field.IsInitOnly)
					field.SetValue(obj, v);
			}
			return obj;
		}
	}
}
