/*
 * Writes a sequence of objects in the XML persistence format of an ADO recordset. The schema
 * section comes from the public instance properties of T, numbered from 1 and typed by TipoAdo.
 * The data section has one z:row per object, with one attribute per non-null property value
 * formatted by Formatta in invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace VelroVel.DTO
{
    /// <summary>
    /// Writes objects as an ADO persisted XML recordset, the form a VB6 client opens with
    /// Recordset.Open: one field per public property of T, one row per object.
    /// </summary>
    public class ComSerializer<T>
    {
        /// <summary>
        /// The format identifies its sections by these exact URIs, so they must stay as written.
        /// </summary>
        private static readonly XNamespace s = "uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882";
        private static readonly XNamespace dt = "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882";
        private static readonly XNamespace rs = "urn:schemas-microsoft-com:rowset";
        private static readonly XNamespace z = "#RowsetSchema";

        public string SerializeAsRecordset(IEnumerable<T> elementi)
        {
            // One property array drives both schema and rows, keeping field numbers and attribute
            // names aligned; GetProperties does not guarantee declaration order.
            var proprieta = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var schema = new XElement(s + "Schema", new XAttribute("id", "RowsetSchema"),
                new XElement(s + "ElementType", new XAttribute("name", "row"), new XAttribute("content", "eltOnly"),
                    proprieta.Select((p, i) => new XElement(s + "AttributeType", new XAttribute("name", p.Name),
                        new XAttribute(rs + "number", i + 1), new XAttribute(rs + "nullable", "true"),
                        new XElement(s + "datatype", new XAttribute(dt + "type", TipoAdo(p.PropertyType)))))));
            // Null values are left out instead of written empty, which fits every field being
            // declared nullable; an empty input gives an empty rs:data.
            var righe = new XElement(rs + "data", elementi.Select(e => new XElement(z + "row",
                proprieta.Select(p => new { p.Name, Valore = p.GetValue(e) }).Where(x => x.Valore != null)
                    .Select(x => new XAttribute(x.Name, Formatta(x.Valore))))));
            // Declaring the prefixes on the root makes elements use s:, dt:, rs: and z: instead of
            // generated prefixes.
            var xml = new XElement("xml", new XAttribute(XNamespace.Xmlns + "s", s), new XAttribute(XNamespace.Xmlns + "dt", dt),
                new XAttribute(XNamespace.Xmlns + "rs", rs), new XAttribute(XNamespace.Xmlns + "z", z), schema, righe);
            return xml.ToString(SaveOptions.DisableFormatting);
        }

        private static string TipoAdo(Type tipo)
        {
            // Unwraps Nullable types, so int? gives "int" and DateTime? gives "dateTime"; any type
            // not listed, such as long or string, gives "string".
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (tipo == typeof(int) || tipo.IsEnum) return "int";
            if (tipo == typeof(double) || tipo == typeof(decimal)) return "float";
            if (tipo == typeof(bool)) return "boolean";
            if (tipo == typeof(DateTime)) return "dateTime";
            return "string";
        }

        private static string Formatta(object valore)
        {
            // Seconds precision, with no fraction and no time zone.
            if (valore is DateTime data) return data.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            if (valore is bool b) return b ? "True" : "False";
            // Enums become their integer, matching the "int" type from TipoAdo: TipoPromo.Paniere
            // gives "3".
            if (valore is Enum) return System.Convert.ToInt32(valore).ToString(CultureInfo.InvariantCulture);
            return System.Convert.ToString(valore, CultureInfo.InvariantCulture);
        }
    }
}
