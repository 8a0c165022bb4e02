/*
 * Turns stored text back into a typed value, with the target type given as a type name, a Type or
 * a TypeCode. The two outer overloads only resolve a TypeCode and pass it on to the TypeCode
 * switch. That switch does all the parsing with the invariant culture. Unhandled codes throw
 * ArgumentOutOfRangeException, and bad text throws FormatException or the Convert call's own
 * exception.
 */
using LS20.Enums;
using LS20.Models.Users;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace LS20.ExtensionMethods
{
    public static class Converter
    {
        public static object DecodeValue(this string value, string type)
        {
            // A type name that can't be resolved gives a null Type, whose TypeCode is Empty, so
            // the call ends in the default branch and throws.
            return value.DecodeValue(Type.GetTypeCode(Type.GetType(type)));
        }

        public static object DecodeValue(this string value, Type type)
        {
            return value.DecodeValue(Type.GetTypeCode(type));
        }

        public static object DecodeValue(this string value, TypeCode type)
        {
            switch (type)
            {
                case TypeCode.Int64: return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case TypeCode.Boolean:
                    // Accepts "true" or "false" in any case first, then falls back to a number so
                    // that text such as "0" or "1" still decodes.
                    if (!bool.TryParse(value, out bool boolean))
                    {
                        if (short.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out short shortValue))
                        {
                            // Any nonzero short is true: "2" gives true and "0" gives false, while
                            // "70000" is out of the short range and throws.
                            boolean = Convert.ToBoolean(shortValue);
                        }
                        else
                        {
                            throw new FormatException("Value was not recognized as a boolean.");
                        }
                    }

                    return boolean;

                case TypeCode.Char: return Convert.ToChar(value, CultureInfo.InvariantCulture);
                case TypeCode.SByte: return Convert.ToSByte(value, CultureInfo.InvariantCulture);
                case TypeCode.Byte: return Convert.ToByte(value, CultureInfo.InvariantCulture);
                case TypeCode.Int16: return Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case TypeCode.UInt16: return Convert.ToUInt16(value, CultureInfo.InvariantCulture);
                case TypeCode.Int32:
                    // NumberStyles.Any also allows signs, whitespace and thousands separators, so
                    // "1,000" yields 1000. Only non-numeric text reaches the enum names, which are
                    // tried in the order UserLevels, RequirementOptions, TestResults, so a name
                    // found in more than one enum decodes as the first.
                    if (int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out int intValue))
                    {
                        return intValue;
                    }
                    else if (Enum.TryParse(value, out UserLevels user))
                    {
                        return user;
                    }
                    else if (Enum.TryParse(value, out RequirementOptions requirement))
                    {
                        return requirement;
                    }
                    else if (Enum.TryParse(value, out TestResults results))
                    {
                        return results;
                    }

                    throw new FormatException("Value was not recognized as a int32 or enum.");
                case TypeCode.UInt32: return Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                case TypeCode.UInt64: return Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                case TypeCode.Single: return Convert.ToSingle(value, CultureInfo.InvariantCulture);
                case TypeCode.Double: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case TypeCode.Decimal: return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case TypeCode.DateTime: return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                case TypeCode.String: return value;
                // The Object, Empty and DBNull codes have no parse and end here.
                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
