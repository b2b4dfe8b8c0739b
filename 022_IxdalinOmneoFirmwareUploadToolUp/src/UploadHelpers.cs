/*
 * Converts between sizes, hex strings, byte arrays, MAC addresses, serial numbers and host names
 * for the upload code. Every method is static and stateless. The MAC helpers chain together: a
 * host name is reduced to its device name, turned into six bytes, packed into a 64-bit integer and
 * printed as colon-separated hex. The hex helpers differ on bad input: StringToByteArray returns
 * null and pads odd lengths, while HexStringToByteArray checks that every character is hex and
 * throws on null.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Linq;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    public static class UploadHelpers
    {
        /// <summary>
        /// Binary multiples: 1 kB is 1024 bytes, 1 MB is 1024 kB and 1 GB is 1024 MB.
        /// </summary>
        private const int KILOBYTE = 1024;
        private const int MEGABYTE = 1048576;
        private const int GIGABYTE = 1073741824;

        /// <summary>
        /// Tag that GetLegacySerialNumberFromSerialNumber strips from long serial numbers.
        /// </summary>
        private const string SAP_TAG = "F01U";

        /// <summary>
        /// Only serial numbers longer than this have the tag removed.
        /// </summary>
        private const int DEFAULT_SERIAL_NUMBER_MAX_LENGTH = 18;

        // The length of the legacy serial number is 16.
        private const int MAX_LENGTH_LEGACY_SERIAL_NUMBER = 16;

        /// <summary>
        /// Picks the largest unit that the size reaches and rounds to the nearest whole unit by
        /// adding half a unit before the integer division. For example, 1536 gives (1536 + 512) /
        /// 1024 = 2 kB and 1535 gives 1 kB. Sizes below 1024 are printed exactly.
        /// </summary>
        public static string GetSizeString(int size)
        {
            if (size >= GIGABYTE)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} GB", ((size + (GIGABYTE / 2)) / GIGABYTE));
            }
            if (size >= MEGABYTE)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} MB", ((size + (MEGABYTE / 2)) / MEGABYTE));
            }
            if (size >= KILOBYTE)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} kB", ((size + (KILOBYTE / 2)) / KILOBYTE));
            }

            return string.Format(CultureInfo.InvariantCulture, "{0} bytes", size);
        }

        /// <summary>
        /// Parses text such as "2 MB" into bytes, here 2 * 1048576. The unit match ignores case.
        /// Returns -1 for null or empty text, for anything other than exactly two space-separated
        /// parts, for a number that does not parse and for an unknown unit.
        /// </summary>
        public static int GetSizeBytes(string value)
        {
            int sizeBytes = -1;
            if (!String.IsNullOrEmpty(value))
            {
                var components = value.Split(' ');
                int size;
                if ((components.Length == 2) && int.TryParse(components[0], out size))
                {
                    if (String.Equals(components[1], "GB", StringComparison.OrdinalIgnoreCase))
                    {
                        sizeBytes = size * GIGABYTE;
                    }
                    else if (String.Equals(components[1], "MB", StringComparison.OrdinalIgnoreCase))
                    {
                        sizeBytes = size * MEGABYTE;
                    }
                    else if (String.Equals(components[1], "kB", StringComparison.OrdinalIgnoreCase))
                    {
                        sizeBytes = size * KILOBYTE;
                    }
                    else if (String.Equals(components[1], "bytes", StringComparison.OrdinalIgnoreCase))
                    {
                        sizeBytes = size;
                    }
                }
            }
            return sizeBytes;
        }
        /// <summary>
        /// Reads pairs of hex digits into bytes. An odd-length string gets a leading "0", so "ABC"
        /// becomes {0x0A, 0xBC}. Returns null for null or empty input and when any pair fails to
        /// parse.
        /// </summary>
        public static byte[] StringToByteArray(string byteString)
        {
            byte[] byteResult = null;
            if (!string.IsNullOrEmpty(byteString))
            {
                // (n + 1) / 2 is the byte count after padding, so "ABC" needs two bytes.
                byteResult = new byte[(byteString.Length + 1) / 2];
                var tempByteString = byteString;
                if (!IsEven(byteString.Length))
                {
                    tempByteString = "0" + byteString;
                }

                bool conversionSuccessful = true;
                for (int i = 0; i < tempByteString.Length / 2; i++)
                {
                    byte resultByte;
                    if (byte.TryParse(tempByteString.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out resultByte))
                    {
                        byteResult[i] = resultByte;
                    }
                    else
                    {
                        conversionSuccessful = false;
                    }
                }

                // Every pair is still tried, but a single failure discards the whole result.
                if (!conversionSuccessful)
                {
                    byteResult = null;
                }
            }
            return byteResult;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits with no separator, so {0x0A, 0xBC} becomes
        /// "0ABC". Null gives an empty string.
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray)
        {
            string value = String.Empty;
            if (byteArray != null)
            {
                foreach (byte myByte in byteArray)
                {
                    value += String.Format(CultureInfo.InvariantCulture, "{0:X2}", myByte);
                }
            }
            return value;
        }

        private static bool IsEven(int number)
        {
            return number % 2 == 0;
        }

        /// <summary>
        /// The first byte becomes the most significant: {0x01, 0x02} is read as hex "0102", which
        /// is 258.
        /// </summary>
        public static ulong MACAddressByteArrayToUInt64(byte[] macAddress)
        {
            return ulong.Parse(string.Join(string.Empty, macAddress.Select(b => b.ToString("X2", CultureInfo.InvariantCulture))), NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Converts a serial number to a legacy serial number (64-bit unsigned integer).
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>The legacy serial number.</returns>
        public static ulong GetLegacySerialNumberFromSerialNumber(string serialNumber)
        {
            // Null or empty input returns 0.
            ulong legacyNumber = 0;
            if (!string.IsNullOrEmpty(serialNumber))
            {
                string tempNumber = serialNumber.ToUpperInvariant();
                var currNumberLength = tempNumber.Length;
                var startIndex = 0;
                // The tag is removed only when the serial is longer than 18 characters. Otherwise
                // a serial longer than 16 keeps only its last 16 characters. For example, a
                // 20-character serial without the tag starts reading at index 4.
                if (tempNumber.Contains(SAP_TAG) && currNumberLength > DEFAULT_SERIAL_NUMBER_MAX_LENGTH)
                {
                    tempNumber = tempNumber.Replace(SAP_TAG, "");
                    currNumberLength = tempNumber.Length;
                }
                else if (currNumberLength > MAX_LENGTH_LEGACY_SERIAL_NUMBER)
                {
                    startIndex = tempNumber.Length - MAX_LENGTH_LEGACY_SERIAL_NUMBER;
                }

                // After the tag is removed the start index stays at 0, so a string that is still
                // too long keeps its first 16 characters.
                if (currNumberLength > MAX_LENGTH_LEGACY_SERIAL_NUMBER)
                {
                    currNumberLength = MAX_LENGTH_LEGACY_SERIAL_NUMBER;
                }

                // Each accepted character shifts the result left by four bits and ORs in its
                // value. For example, "12AB" gives 0x12AB = 4779. Characters that are neither
                // digits nor letters are skipped without shifting.
                foreach (var nibbleChar in tempNumber.ToCharArray(startIndex, currNumberLength))
                {
                    if ('0' <= nibbleChar && nibbleChar <= '9')
                    {
                        legacyNumber = (legacyNumber << 4 | (byte)(nibbleChar - '0'));
                    }

                    else if ('A' <= nibbleChar && nibbleChar <= 'Z')
                    {
                        // Letters count from 10 at 'A', as in hexadecimal.
                        legacyNumber = (legacyNumber << 4 | (byte)((byte)(nibbleChar - 'A') + 10));
                    }
                }
            }
            return legacyNumber;
        }

        /// <summary>
        /// Converts a MAC address from a 64-bit unsigned integer to a hexadecimal MAC address.
        /// </summary>
        /// <param name="macAddress">The MAC address</param>
        /// <returns>The macAddress as a string.</returns>
        public static string MACAddressUInt64ToString(ulong macAddress)
        {
            // Only the low six bytes are used. Byte i takes bits 8i to 8i+7, and any bits above 48
            // are dropped.
            var bytes = new Byte[6];
            for (byte i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(macAddress >> (8 * i));
            }
            // Reversing puts the most significant byte first, so 0x0102030405 prints as
            // "00:01:02:03:04:05".
            Array.Reverse(bytes);
            return string.Join(":", bytes.Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Converts a MAC address from a string to a 64-bit unsigned integer.
        /// </summary>
        /// <param name="macAddressString">The MAC address as a string.</param>
        /// <returns>The MAC address as an integer.</returns>
        public static ulong MACAddressStringToUInt64(string macAddressString)
        {
            if (macAddressString == null)
            {
                throw new ArgumentNullException("macAddressString");
            }
            ulong macAdressInt = 0;
            // Accepts both dash- and colon-separated forms as well as bare hex.
            macAddressString = macAddressString.Replace("-", "");
            macAddressString = macAddressString.Replace(":", "");
            var macAdressBytes = StringToByteArray(macAddressString);
            if (macAdressBytes != null)
            {
                // After reversing, the last text byte is the least significant, so "01:02" gives
                // 0x0102. Invalid hex or an empty string leaves the result at 0.
                Array.Reverse(macAdressBytes);

                for (int i = 0; i < macAdressBytes.Length; i++)
                {
                    macAdressInt += (((ulong)macAdressBytes[i]) << i * 8);
                }
            }
            return macAdressInt;
        }

        /// <summary>
        /// Converts a host name into a domain name.
        /// </summary>
        /// <param name="host">The host name.</param>
        /// <returns>The domain name.</returns>
        public static string GetDomainFromHostName(string host)
        {
            if (host == null)
            {
                throw new ArgumentNullException("host");
            }
            string output = "";
            var components = host.Split('.');
            // The first label is skipped and each later non-empty label is appended with a
            // trailing dot. For example, "dev.site.local" gives "site.local." and a single-label
            // name gives "".
            for (var idx = 1; idx < components.Length; ++idx)
            {
                if (!string.IsNullOrEmpty(components[idx]))
                {
                    output += components[idx];
                    output += ".";
                }
            }
            return output;
        }

        /// <summary>
        /// Converts a hex value into an array of bytes.
        /// </summary>
        /// <param name="hexString">The hex value.</param>
        /// <returns>The array of bytes.</returns>
        public static byte[] HexStringToByteArray(string hexString)
        {
            if (hexString == null)
            {
                throw new ArgumentNullException("hexString");
            }

            byte[] byteArray = null;
            // The whole string must consist of hex digits, so an empty or non-hex string returns
            // null instead of throwing.
            if (OnlyHexInString(hexString))
            {
                // Takes the two characters starting at each even index, so "0A0B" gives {0x0A,
                // 0x0B}.
                byteArray = Enumerable.Range(0, hexString.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hexString.Substring(x, 2), 16))
                .ToArray();
            }
            return byteArray;
        }

        /// <summary>
        /// Converts the host name into a device name.
        /// </summary>
        /// <param name="hostName">The host name.</param>
        /// <returns>The Omneo device name.</returns>
        public static string GetDeviceNameFromHostName(string hostName)
        {
            if (hostName == null)
            {
                throw new ArgumentNullException("hostName");
            }

            string deviceName;
            // Keeps the text before the first dot. A name without dots is returned unchanged.
            if (hostName.Contains("."))
            {
                var labels = hostName.Split('.');
                deviceName = labels[0];
            }
            else
            {
                deviceName = hostName;
            }
            return deviceName;
        }

        /// <summary>
        /// Converts the host name to a MAC address.
        /// </summary>
        /// <param name="hostName">The host name.</param>
        /// <returns>The MAC address</returns>
        public static string GetMACAddressStringFromHostName(string hostName)
        {
            // Default first three bytes with a zero tail. The result keeps this value when the
            // host name gives no usable tail.
            byte[] macAddressBytes = { 0x00, 0x1C, 0x44, 0x00, 0x00, 0x00 };

            if (!string.IsNullOrEmpty(hostName))
            {
                var deviceName = GetDeviceNameFromHostName(hostName);
                if (!string.IsNullOrEmpty(deviceName))
                {
                    // Only device names containing a dash can supply a tail. A "CAP2" prefix,
                    // matched without regard to case, switches the first three bytes even when no
                    // valid tail follows.
                    if (deviceName.Contains("-"))
                    {
                        if (deviceName.StartsWith("CAP2", StringComparison.OrdinalIgnoreCase))
                        {
                            macAddressBytes = new byte[] { 0x00, 0x1D, 0xC1, 0x00, 0x00, 0x00 };
                        }
                        var deviceNameParts = deviceName.Split('-');
                        var udpMacTail = deviceNameParts[1];
                        // The second dash-separated part must be exactly six hex characters. It
                        // then becomes the last three bytes: "x-0A0B0C" gives tail bytes 0A, 0B,
                        // 0C.
                        if (udpMacTail.Length == 6)
                        {
                            var udpMacTailByte = HexStringToByteArray(udpMacTail);
                            if (udpMacTailByte != null)
                            {
                                if (udpMacTailByte.Length == 3)
                                {
                                    for (var i = 0; i < 3; i++)
                                    {
                                        macAddressBytes[i + 3] = udpMacTailByte[i];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The round trip through a 64-bit integer formats the six bytes as colon-separated
            // uppercase hex.
            return MACAddressUInt64ToString(MACAddressByteArrayToUInt64(macAddressBytes));
        }

        #region Helper Methods

        private static bool OnlyHexInString(string hexString)
        {
            // The pattern requires one or more hex digits and nothing else.
            return Regex.IsMatch(hexString, @"\A\b[0-9a-fA-F]+\b\Z");
        }

        #endregion // Helper Methods
    }
}
