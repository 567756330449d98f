/*
 * Wraps enum values as list entries that carry display text, and builds the two fixed display
 * lists: index types and column datatypes. The datatype list is broken into groups by Separator
 * entries. The constructor computes Text once through EnumToString, and ToString returns that
 * Text. Get maps a LanridorIndexType back to its shared entry through Find. The static helpers
 * list or resolve members of any enum type by reflection.
 */
using System;
using Welnetix.Metadata;

namespace Welnetix.Administrator
{
   internal class WelnetixEnum
   {
      /// <summary>
      /// The object initializer replaces the Text set by the constructor.
      /// EnumToString(string.Empty) falls through to ToString and gives an empty string. The Value
      /// of this entry is a string rather than an enum, and the one instance is reused at every
      /// group break below.
      /// </summary>
      static public WelnetixEnum Separator = new WelnetixEnum(string.Empty) { Text = "----------------------------------" };
      /// <summary>
      /// Order here is the display order of index types; Get looks entries up in this array, so
      /// every LanridorIndexType value that Get may receive must appear here or Get returns null.
      /// </summary>
      static public WelnetixEnum[] LanridorIndexTypes = new WelnetixEnum[]
      {
         new WelnetixEnum(LanridorIndexType.None),
         new WelnetixEnum(LanridorIndexType.Welnetix),
         new WelnetixEnum(LanridorIndexType.QuickText),
         new WelnetixEnum(LanridorIndexType.FullText),
         new WelnetixEnum(LanridorIndexType.Custom),
         new WelnetixEnum(LanridorIndexType.NATIVE)
      };
      /// <summary>
      /// The same Separator object appears many times, so a position in this list cannot be told
      /// apart by reference. Entry texts come from LanridorColumnDatatype.TokenString, and
      /// Undefined is placed last after its own separator.
      /// </summary>
      static public WelnetixEnum[] LanridorColumnDatatypeTypes = new WelnetixEnum[]
      {
         new WelnetixEnum(LanridorColumnDatatypeType.ASCII),
         new WelnetixEnum(LanridorColumnDatatypeType.CHARACTER),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.DATE),
         new WelnetixEnum(LanridorColumnDatatypeType.DATETIME),
         new WelnetixEnum(LanridorColumnDatatypeType.DATETIME2),
         new WelnetixEnum(LanridorColumnDatatypeType.TIME),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.STRING),
         new WelnetixEnum(LanridorColumnDatatypeType.STRINGA),
         new WelnetixEnum(LanridorColumnDatatypeType.VARYING),
         new WelnetixEnum(LanridorColumnDatatypeType.VARCHAR),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.TEXT),
         new WelnetixEnum(LanridorColumnDatatypeType.MEMO),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.DOUBLE),
         new WelnetixEnum(LanridorColumnDatatypeType.FLOAT),
         new WelnetixEnum(LanridorColumnDatatypeType.NATURAL),
         new WelnetixEnum(LanridorColumnDatatypeType.REAL),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.BOOLEAN),
         new WelnetixEnum(LanridorColumnDatatypeType.INTEGER),
         new WelnetixEnum(LanridorColumnDatatypeType.UNSIGNED),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.INT8),
         new WelnetixEnum(LanridorColumnDatatypeType.INT16),
         new WelnetixEnum(LanridorColumnDatatypeType.INT32),
         new WelnetixEnum(LanridorColumnDatatypeType.INT64),
         new WelnetixEnum(LanridorColumnDatatypeType.UINT8),
         new WelnetixEnum(LanridorColumnDatatypeType.UINT16),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.INT),
         new WelnetixEnum(LanridorColumnDatatypeType.LONG),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.SHORT),
         new WelnetixEnum(LanridorColumnDatatypeType.UINT32),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.UINT),
         new WelnetixEnum(LanridorColumnDatatypeType.ULONG),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.NUMBER),
         new WelnetixEnum(LanridorColumnDatatypeType.NUMERIC),
         new WelnetixEnum(LanridorColumnDatatypeType.UINT64),
         new WelnetixEnum(LanridorColumnDatatypeType.USHORT),
         Separator,
         new WelnetixEnum(LanridorColumnDatatypeType.Undefined)
      };
 
      /// <summary>
      /// Copies the Array returned by Enum.GetValues into an object[] of boxed members, keeping
      /// that order, which is by underlying value.
      /// </summary>
      static public object[] GetEnumValues(Type enumType)
      {
         var values = Enum.GetValues(enumType);
         var result = new object[values.Length];
         for(int i = 0; i < values.Length; i++)
         {
            result[i] = values.GetValue(i);
         }
         return result;
      }
      static public string[] GetEnumStringValues(Type enumType)
      {
         var values = Enum.GetValues(enumType);
         var result = new string[values.Length];
         for(int i = 0; i < values.Length; i++)
         {
            // Each member's name, for example LanridorIndexType.FullText gives "FullText".
            result[i] = values.GetValue(i).ToString();
         }
         return result;
      }
      /// <summary>
      /// Matches by comparing string forms, so value may be a member of another enum type or a
      /// plain name string. For example "FullText" with typeof(LanridorIndexType) returns the boxed
      /// LanridorIndexType.FullText. The match is case-sensitive, unknown names give null, and a
      /// null value throws at ToString.
      /// </summary>
      static public object GetEnumValue(object value, Type enumType)
      {
         object result = null;
         var stringValue = value.ToString();
         foreach(var item in Enum.GetValues(enumType))
         {
            if(item.ToString() == stringValue)
            {
               result = item;
               break;
            }
         }
         return result;
      }
      static public string GetStringValue(object value)
      {
         // Turns every underscore into a space, so a name "A_B" is shown as "A B"; a null value
         // throws.
         return value.ToString().Replace('_', ' ');
      }
      /// <summary>
      /// Only LanridorIndexType values are resolved; any other type returns null, and a null value
      /// throws.
      /// </summary>
      static public WelnetixEnum Get(object value)
      {
         // The type is compared exactly, so a boxed int with the same numeric value returns null
         // rather than an entry.
         if(value.GetType() == typeof(LanridorIndexType))
         {
            return Find(WelnetixEnum.LanridorIndexTypes, (LanridorIndexType)value);
         }
         return null;
      }

      /// <summary>
      /// Text is fixed here from the value and cannot be changed from outside because both setters
      /// are private.
      /// </summary>
      public                  WelnetixEnum(object value)  { Text = EnumToString(value); Value = value; }
      public            string   Text          { get; private set; }
      public            object   Value         { get; private set; }
      /// <summary>
      /// Controls and string formatting that call ToString show the display text instead of the
      /// enum name.
      /// </summary>
      public        override     string    ToString()   { return Text; }

      #region Internal functions
      /// <summary>
      /// Datatypes take their token text from LanridorColumnDatatype; index types use fixed names, with
      /// None shown as an empty string; anything else falls back to ToString.
      /// </summary>
      static                  string                  EnumToString(object value)
      {
         if(value.GetType() == typeof(LanridorColumnDatatypeType)) { return LanridorColumnDatatype.TokenString((LanridorColumnDatatypeType)value); }
         if(value.GetType() == typeof(LanridorIndexType))
         {
            var test = (LanridorIndexType)value;
            switch(test)
            {
               // None is the first entry of LanridorIndexTypes, so that entry shows as a blank
               // item.
               case LanridorIndexType.None:       return string.Empty;
               case LanridorIndexType.Welnetix:    return "Welnetix";
               case LanridorIndexType.QuickText:  return "QuickText";
               case LanridorIndexType.FullText:   return "FullText";
               case LanridorIndexType.Custom:     return "Custom";
               case LanridorIndexType.NATIVE:     return "Native";
            }
         }
         return value.ToString();
      }
      /// <summary>
      /// Casts every Value to LanridorIndexType, so the array passed in must contain only index type
      /// entries, with no Separator.
      /// </summary>
      static WelnetixEnum Find(WelnetixEnum[] array, LanridorIndexType value)
      {
         foreach(var item in array)
         {
            // The first entry with an equal value is returned, so with duplicates the earlier one
            // wins.
            if((LanridorIndexType)item.Value == value)
            {
               return item;
            }
         }
         return null;
      }
      #endregion //internal functions
   }
}
