using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Middleware.Common.Entities;

namespace Middleware.Common
{
    /// <summary>
    /// Converts handset identifiers between hexadecimal and decimal forms and derives pseudo ESNs
    /// from MEIDs.
    /// </summary>
    public class CellularTools
    {
        // <summary>
        // These are the different types of identifiers that are supported.
        // </summary>
        public enum CellularIdType
        {
            /// <summary>
            /// Invalid is listed first, so it is the default value (0) of the enum.
            /// </summary>
            Invalid,
            ESN_Hexadecimal,
            ESN_Decimal,
            IMEI_Hexadecimal,
            MEID_Hexadecimal,
            MEID_Decimal
        }

        /// <summary>
        /// Retrieves the type of identifier that is supplied.
        /// </summary>
        /// <param name="identifier">The identifier upon which to operate.</param>
        /// <returns>
        /// An enum value of type CellularIdType.
        /// </returns>
        public static CellularIdType GetCellularIdType(string identifier)
        {
            // Determine if this is an ESN or MEID
            Match matchESN_Hex = Regex.Match(identifier, "^([0-9a-fA-F]){8}$");
            // The patterns require different lengths (8, 11, 14, 15 and 18), so at most one can
            // match. A string of 8 or 14 plain digits is treated as hexadecimal. A null identifier
            // makes Regex.Match throw ArgumentNullException.
            Match matchESN_Int = Regex.Match(identifier, "^([0-9]){11}$");
            Match matchMEID_Hex = Regex.Match(identifier, "^([0-9a-fA-F]){14}$");
            Match matchMEID_Int = Regex.Match(identifier, "^([0-9]){18}$");
            Match matchIMEI_Int = Regex.Match(identifier, "^([0-9]){15}$");

            if (matchESN_Hex.Success)
            {
                return CellularIdType.ESN_Hexadecimal;
            }
            else if (matchESN_Int.Success)
            {
                return CellularIdType.ESN_Decimal;
            }
            else if (matchMEID_Hex.Success)
            {
                return CellularIdType.MEID_Hexadecimal;
            }
            else if (matchMEID_Int.Success)
            {
                return CellularIdType.MEID_Decimal;
            }
            else if (matchIMEI_Int.Success)
            {
                return CellularIdType.IMEI_Hexadecimal;
            }
            else
            {
                return CellularIdType.Invalid;
            }
        }

        /// <summary>
        /// This method will retrieve all known identifiers.
        /// </summary>
        /// <param name="identifier">The identifier upon which to operate.</param>
        /// <returns>
        /// A CellularIdentifiers containing all known identifiers.
        /// </returns>
        public static CellularIdentifiers GetIdentifiers(string identifier)
        {
            CellularIdentifiers list = new CellularIdentifiers();
            CellularIdType type = GetCellularIdType(identifier);

            switch (type)
            {
                case CellularIdType.ESN_Decimal:
                    list.IMEI_Hexadecimal = string.Empty;
                    list.MEID_Decimal = string.Empty;
                    list.MEID_Hexadecimal = string.Empty;
                    list.PseudoESN_Decimal = identifier;
                    list.PseudoESN_Hexadecimal = Convert(type, identifier);
                    break;
                case CellularIdType.ESN_Hexadecimal:
                    list.IMEI_Hexadecimal = string.Empty;
                    list.MEID_Decimal = string.Empty;
                    list.MEID_Hexadecimal = string.Empty;
                    list.PseudoESN_Decimal = Convert(type, identifier);
                    list.PseudoESN_Hexadecimal = identifier;
                    break;
                case CellularIdType.IMEI_Hexadecimal:
                    list.IMEI_Hexadecimal = identifier;   // identifier itself is IMEI_Hex
                    // Only the first 14 characters are read as the MEID, so the fifteenth digit of
                    // the input plays no part in the MEID or the pseudo ESN.
                    list.MEID_Decimal = Convert(CellularIdType.MEID_Hexadecimal, identifier.Substring(0, 14));
                    list.MEID_Hexadecimal = identifier.Substring(0, 14);
                    // The pseudo ESN is "80" followed by six hex characters, eight in all, which
                    // matches the ESN_Hexadecimal length, so Convert turns it into an 11-digit
                    // decimal ESN.
                    list.PseudoESN_Decimal = Convert(CellularIdType.ESN_Hexadecimal, "80" + ExtractPseudoESN(MEIDToBytes(list.MEID_Hexadecimal)));
                    list.PseudoESN_Hexadecimal = "80" + ExtractPseudoESN(MEIDToBytes(list.MEID_Hexadecimal));
                    break;
                case CellularIdType.MEID_Decimal:
                    list.IMEI_Hexadecimal = string.Empty;
                    list.MEID_Decimal = identifier;
                    list.MEID_Hexadecimal = Convert(type, identifier);
                    // The MEID is converted back to hexadecimal because the pseudo ESN is computed
                    // from the hex bytes.
                    list.PseudoESN_Decimal = Convert(CellularIdType.ESN_Hexadecimal, "80" + ExtractPseudoESN(MEIDToBytes(Convert(type, identifier))));
                    list.PseudoESN_Hexadecimal = "80" + ExtractPseudoESN(MEIDToBytes(Convert(type, identifier)));
                    break;
                case CellularIdType.MEID_Hexadecimal:
                    list.IMEI_Hexadecimal = string.Empty;
                    list.MEID_Decimal = Convert(CellularIdType.MEID_Hexadecimal, identifier);
                    list.MEID_Hexadecimal = identifier;
                    list.PseudoESN_Decimal = Convert(CellularIdType.ESN_Hexadecimal, "80" + ExtractPseudoESN(MEIDToBytes(identifier)));
                    list.PseudoESN_Hexadecimal = "80" + ExtractPseudoESN(MEIDToBytes(identifier));
                    break;
                default:
                    // This is reached only for Invalid. Every recognised type is handled by its
                    // own case.
                    throw new ArgumentException("Unable to determine identifier type.", "identifier");
            }

            return list;
        }

        /// <summary>
        /// This method will convert an identifier from its type to the opposite number format.
        /// </summary>
        /// <param name="inputType">The original type of the identifier.</param>
        /// <param name="input">The identifier upon which to operate.</param>
        /// <returns>
        /// The converted identifier, or an out-of-range message.
        /// </returns>
        public static string Convert(CellularIdType inputType, string input)
        {
            switch (inputType)
            {
                case CellularIdType.ESN_Hexadecimal:
                    // The two halves are converted separately. For example, "80ABCDEF" becomes
                    // "128" plus "11259375", giving "12811259375".
                    string ESNHex1 = HexToDecimal(input.Substring(0, 2));
                    if (ESNHex1.Length < 3)
                    {
                        for (int i = (ESNHex1.Length); i < (3); i++)
                        {
                            ESNHex1 = "0" + ESNHex1;
                        }
                    }
                    // Two hex characters give at most 255, so for input of the expected length
                    // this branch is not reached.
                    if (ESNHex1.Length > 3)
                    {
                        return "Serie Fuera de Rango";
                    }
                    string ESNHex2 = HexToDecimal(input.Substring(2));
                    if (ESNHex2.Length < 8)
                    {
                        for (int i = (ESNHex2.Length); i < (8); i++)
                        {
                            ESNHex2 = "0" + ESNHex2;
                        }
                    }
                    if (ESNHex2.Length > 8)
                    {
                        return "Serie Fuera de Rango";
                    }
                    return ESNHex1 + ESNHex2;
                case CellularIdType.ESN_Decimal:
                    // The first three decimal digits must fit in one byte. Values from 256 to 999
                    // give three hex characters and return the out-of-range text.
                    string ESNDec1 = DecimalToHex(input.Substring(0, 3));
                    if (ESNDec1.Length < 2)
                    {
                        ESNDec1 = "0" + ESNDec1;
                    }
                    if (ESNDec1.Length > 2)
                    {
                        return "Serie Fuera de Rango";
                    }
                    // The remaining eight digits must not exceed 16777215, or the result is longer
                    // than six hex characters.
                    string ESNDec2 = DecimalToHex(input.Substring(3));
                    if (ESNDec2.Length < 6)
                    {
                        for (int i = (ESNDec2.Length); i < (6); i++)
                        {
                            ESNDec2 = "0" + ESNDec2;
                        }
                    }
                    if (ESNDec2.Length > 6)
                    {
                        return "Serie Fuera de Rango";
                    }
                    return ESNDec1 + ESNDec2;
                case CellularIdType.MEID_Hexadecimal:
                    // Eight hex characters give at most 4294967295, which is ten digits, so the
                    // ten-digit padding always fits.
                    string MEIDHex1 = HexToDecimal(input.Substring(0, 8));
                    if (MEIDHex1.Length < 10)
                    {
                        for (int i = (MEIDHex1.Length); i < (10); i++)
                        {
                            MEIDHex1 = "0" + MEIDHex1;
                        }
                    }
                    if (MEIDHex1.Length > 10)
                    {
                        return "Serie Fuera de Rango";
                    }
                    string MEIDHex2 = HexToDecimal(input.Substring(8));
                    if (MEIDHex2.Length < 8)
                    {
                        for (int i = (MEIDHex2.Length); i < (8); i++)
                        {
                            MEIDHex2 = "0" + MEIDHex2;
                        }
                    }
                    if (MEIDHex2.Length > 8)
                    {
                        return "Serie Fuera de Rango";
                    }
                    return MEIDHex1 + MEIDHex2;
                case CellularIdType.MEID_Decimal:
                    // The first ten digits must not exceed 4294967295 to fit in eight hex
                    // characters. The last eight digits must not exceed 16777215 to fit in six.
                    string MEIDDec1 = DecimalToHex(input.Substring(0, 10));
                    if (MEIDDec1.Length < 8)
                    {
                        for (int i = (MEIDDec1.Length); i < (8); i++)
                        {
                            MEIDDec1 = "0" + MEIDDec1;
                        }
                    }
                    if (MEIDDec1.Length > 8)
                    {
                        return "Serie Fuera de Rango";
                    }
                    string MEIDDec2 = DecimalToHex(input.Substring(10));
                    if (MEIDDec2.Length < 6)
                    {
                        for (int i = (MEIDDec2.Length); i < (6); i++)
                        {
                            MEIDDec2 = "0" + MEIDDec2;
                        }
                    }
                    if (MEIDDec2.Length > 6)
                    {
                        return "Serie Fuera de Rango";
                    }
                    return MEIDDec1 + MEIDDec2;
                default:
                    // Invalid and IMEI_Hexadecimal are not converted here and return "0".
                    return "0";
            }
        }

        /// <summary>
        /// This method will convert a string in hexadecimal format to a string in decimal format.
        /// </summary>
        /// <param name="hexValue">A string value the represents a number in hexadecimal format.</param>
        /// <returns>
        /// A String containing a number in decimal format.
        /// </returns>
        public static string HexToDecimal(string hexValue)
        {
            // A double holds integers exactly up to 2^53. The eight-hex-character halves used here
            // stay well inside that.
            double decValue = 0;
            hexValue = hexValue.ToLower();
            for (int i = (hexValue.Length - 1); i >= 0; --i)
            {
                if (hexValue[i] == 'a')
                {
                    decValue += 10 * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
                else if (hexValue[i] == 'b')
                {
                    decValue += 11 * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
                else if (hexValue[i] == 'c')
                {
                    decValue += 12 * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
                else if (hexValue[i] == 'd')
                {
                    decValue += 13 * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
                else if (hexValue[i] == 'e')
                {
                    decValue += 14 * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
                else if (hexValue[i] == 'f')
                {
                    decValue += 15 * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
                else
                {
                    // Any character other than 0-9 or a-f makes int.Parse throw a FormatException.
                    // An empty string returns "0".
                    decValue += int.Parse(hexValue[i].ToString()) * Math.Pow(0x10, hexValue.Length - 1 - i);
                }
            }
            return decValue.ToString();
        }

        /// <summary>
        /// This method will convert a string in decimal format to a string in hexadecimal format
        /// </summary>
        /// <param name="decimalValue">A string value the represents a number in decimal format.</param>
        /// <returns>
        /// A string containing a number in hexadecimal format.
        /// </returns>
        public static string DecimalToHex(string decimalValue)
        {
            string hexValue = null;
            // Double.Parse follows the current culture. For plain digit strings this makes no
            // difference.
            double decValue = Double.Parse(decimalValue);
            while (decValue > 0)
            {
                double result = decValue % 16;
                switch (result.ToString())
                {
                    case "10":
                        hexValue = "a" + hexValue;
                        break;
                    case "11":
                        hexValue = "b" + hexValue;
                        break;
                    case "12":
                        hexValue = "c" + hexValue;
                        break;
                    case "13":
                        hexValue = "d" + hexValue;
                        break;
                    case "14":
                        hexValue = "e" + hexValue;
                        break;
                    case "15":
                        hexValue = "f" + hexValue;
                        break;
                    default:
                        // At this point the remainder is 0 through 9, so its string is a single
                        // digit.
                        hexValue = result.ToString() + hexValue;
                        break;
                }
                decValue = (decValue - result) / 16;
            }
            // Zero or negative input never enters the loop and yields "0". Output is upper case,
            // while ExtractPseudoESN produces lower case.
            return (hexValue ?? "0").ToUpper();
        }

        /// <summary>
        /// This takes an MEID in hexadecimal format and converts it into a byte array
        /// that is 7 bytes wide.
        /// </summary>
        /// <param name="meid">The MEID to convert.</param>
        /// <returns>
        /// A byte array that is 7 bytes wide.
        /// </returns>
        public static byte[] MEIDToBytes(string meid)
        {
            byte[] bytes = new byte[7];
            for (int i = 0; i < 7; i++)
            {
                // The input must hold at least 14 hex characters. Each pair becomes one byte from
                // 0 to 255.
                bytes[i] = byte.Parse(HexToDecimal(meid.Substring(2 * i, 2)));
            }

            return bytes;
        }

        /// <summary>
        /// This takes a byte array that is 7 bytes wide, creates
        /// an SHA1 hash of it, and takes the last 3 bytes of the hash
        /// as the PESN.
        /// </summary>
        /// <param name="meid">The MEID to convert.</param>
        /// <returns>
        /// A string that is 3 bytes wide in hexadecimal format.
        /// </returns>
        public static string ExtractPseudoESN(byte[] meid)
        {
            using SHA1 sha = SHA1.Create();
            var hash = sha.ComputeHash(meid);

            var pesn = new StringBuilder();

            for (var i = 0; i < 3; i++)
            {
                // For a 20-byte SHA-1 hash this reads bytes 17, 18 and 19 in order, giving six
                // lower-case hex characters.
                pesn.Append(hash[hash.Length - (3 - i)].ToString("x2"));
            }

            return pesn.ToString();
        }
    }
}
