// Small stand-in for the "ArcShapeFile" library, written for SharpCrossSection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ArcShapeFile
{
    /// <summary>dBASE attribute field types.</summary>
    public enum eFieldType
    {
        Integer,
        String,
        Numeric,
        Float,
        Double,
        Date
    }

    /// <summary>
    /// One attribute column of a shapefile. <see cref="Value"/> holds the value of the current
    /// record: the one last selected with <see cref="ShapeFile.MoveTo"/>, or the one the next
    /// <see cref="ShapeFile.WriteShape"/> will write.
    /// </summary>
    public class Field
    {
        public string Name { get; set; }

        public eFieldType Type { get; set; } = eFieldType.String;

        /// <summary>Field width in characters; 0 picks a default for the type.</summary>
        public int Size { get; set; }

        /// <summary>Decimal places of a numeric field; 0 (with Size 0) picks a default.</summary>
        public int Decimal { get; set; }

        public object Value { get; set; }
    }

    /// <summary>The field list of a shapefile, looked up by name.</summary>
    public class FieldCollection : IEnumerable<Field>
    {
        /// <summary>dBASE stores at most this many characters of a field name.</summary>
        internal const int MaxNameLength = 10;

        private readonly List<Field> _fields = new List<Field>();

        /// <summary>
        /// Finds a field by name, ignoring case. Names are compared on their first 10
        /// characters, the part dBASE keeps.
        /// </summary>
        public Field this[string name]
        {
            get
            {
                Field field = Find(name);
                if (field == null)
                {
                    throw new ArgumentException("The shapefile has no field named '" + name + "'.", nameof(name));
                }
                return field;
            }
        }

        /// <summary>Adds a field; a name longer than 10 characters is cut to its first 10.</summary>
        public void Add(Field field)
        {
            if (field == null)
            {
                throw new ArgumentNullException(nameof(field));
            }
            if (string.IsNullOrWhiteSpace(field.Name))
            {
                throw new ArgumentException("A field needs a name.", nameof(field));
            }
            field.Name = StoredName(field.Name);
            if (Find(field.Name) != null)
            {
                throw new ArgumentException("The shapefile already has a field named '" + field.Name + "'.", nameof(field));
            }
            _fields.Add(field);
        }

        public void Add(string name, eFieldType type)
        {
            Add(new Field { Name = name, Type = type });
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal int Count => _fields.Count;

        internal Field this[int index] => _fields[index];

        internal void Clear()
        {
            _fields.Clear();
        }

        internal static string StoredName(string name)
        {
            name = name.Trim();
            return name.Length > MaxNameLength ? name.Substring(0, MaxNameLength) : name;
        }

        private Field Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            string key = StoredName(name);
            return _fields.Find(f => string.Equals(f.Name, key, StringComparison.OrdinalIgnoreCase));
        }
    }
}
