/*
 * Builds a border preset from a channel's settings and stores it as a binary registry value under
 * the current user's preset key for the border plug-in's class ID. Each value is scaled where
 * needed, written as the hex of its float bit pattern, byte-reversed into little-endian order and
 * parsed back into bytes.
 */
using System;
using ScriptPortal.Vegas;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Text;

namespace VegasTools
{
    class PresetManager
    {
        private Vegas _vegas;

        public PresetManager(Vegas vegas)
        {
            this._vegas = vegas;
        }

        public void MakeBorderPreset(BorderType borderType, decimal borderSize, Color borderColor, int borderAlphaChannel, decimal borderBevelAngle)
        {
            Guid borderClassID = _vegas.PlugIns.GetChildByName("Sony Border").ClassID;
            byte[] border = BorderData(borderType, borderSize, borderColor, borderAlphaChannel, borderBevelAngle);

            String subKey = "Software\\DXTransform\\Presets\\{" + borderClassID.ToString() + "}";
            // CreateSubKey opens the preset key for writing, and creates it if it does not exist yet.
            RegistryKey tempKey = Registry.CurrentUser.CreateSubKey(subKey);
            // With a fixed value name, each call replaces the previous preset instead of adding
            // another.
            tempKey.SetValue("GarteRo Border", border, RegistryValueKind.Binary);
            tempKey.Close();
        }

        /// <summary>
        /// The layout is a style byte, then three zero bytes, then size, bevel angle, blue, green,
        /// red and alpha, each as a four-byte little-endian float.
        /// </summary>
        private byte[] BorderData(BorderType borderType, decimal borderSize, Color borderColor, int borderAlphaChannel, decimal borderBevelAngle)
        {
            float red = ColorElementToMap(borderColor.R);
            float green = ColorElementToMap(borderColor.G);
            float blue = ColorElementToMap(borderColor.B);
            float alpha = ColorElementToMap(borderAlphaChannel);

            // Each call gives the big-endian bit pattern: 1.0f becomes "3F800000", and ReverseHex
            // later turns it into "0000803F".
            String redHex = FloatToHexString(red, 8);
            String greenHex = FloatToHexString(green, 8);
            String blueHex = FloatToHexString(blue, 8);
            String alphaHex = FloatToHexString(alpha, 8);

            String borderTypeHex = "";
            switch (borderType)
            {
                case BorderType.Blurred:
                    borderTypeHex = "00";
                    break;
                case BorderType.Beveled:
                    borderTypeHex = "01";
                    break;
                case BorderType.Solid:
                    borderTypeHex = "02";
                    break;
            }

            String bevelHex = FloatToHexString((float)borderBevelAngle, 8);
            String borderSizeHex = FloatToHexString((float)borderSize, 8);

            return HexToData(borderTypeHex + "000000" + ReverseHex(borderSizeHex) + ReverseHex(bevelHex) + ReverseHex(blueHex) + ReverseHex(greenHex) + ReverseHex(redHex) + ReverseHex(alphaHex), false);
        }

        /// <summary>
        /// Reverses the order of byte pairs, not characters, so "3F800000" becomes "0000803F"; a
        /// trailing odd character is dropped.
        /// </summary>
        private String ReverseHex(String hexString)
        {
            string retVal = "";
            for (int i = 0; i < hexString.Length - 1; i += 2 )
            {
                retVal = hexString.Substring(i, 2) + retVal;
            }
            return retVal;
        }

        /// <summary>
        /// Two hex digits make one byte, and an odd final digit is ignored. With reverse set, the
        /// bytes fill from the end, so "0102" gives {02, 01}.
        /// </summary>
        private byte[] HexToData(string hexString, bool reverse)
        {
            if (hexString == null) return null;

            byte[] data = new byte[hexString.Length / 2];
            int index = 0;

            if (reverse)
            {
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    data[i] = Convert.ToByte(hexString.Substring(index * 2, 2), 16);
                    index++;
                }
            }
            else
            {
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(hexString.Substring(index * 2, 2), 16);
                    index++;
                }
            }
            return data;
        }

        private float ColorElementToMap(int colorElement)
        {
            // Maps a 0..255 component to 0..1: 255 gives 1.0 and 128 gives about 0.502.
            return (float)(colorElement * 1.0 / 255.0);
        }

        private string FloatToHexString(float input, int padWidth)
        {
            // Reading the float's bytes back as an int yields its bit pattern, which is formatted
            // as uppercase hex and padded, so 0.0f gives "00000000".
            return BitConverter.ToInt32(BitConverter.GetBytes(input), 0).ToString("X").PadLeft(padWidth, '0');
        }

        private float HexStringToFloat(string hexString, bool reverse)
        {
            // With reverse true, "3F800000" gives the bytes 00 00 80 3F, which read as 1.0 on a
            // little-endian machine.
            return BitConverter.ToSingle(HexToData(hexString, reverse), 0);
        }
    }
}
