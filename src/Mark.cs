using System;


namespace MilaDex
{
    public class Mark
    {
        [STAThread]
        public string MakeMark(string strIn, bool blnIsFile)
        {
            // Take in the required GovTalk message or separate Body file.
            // Make the Canonical form of the XML.
            string strC14NIn = MakeC14N(strIn, blnIsFile);
            // Create the Hash value of the inputted data and return it...
            string strHashedOut = MakeSHA1(strC14NIn);
            return strHashedOut;
        }
        [STAThread]
        public string MakeC14N(string strIn, bool blnIsFile)
        {

			// Take in the required GovTalk message or separate Body file.
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while loading.
			doc.XmlResolver = null;

			//If we're taking in a file, load it.
			if (blnIsFile == true)
				doc.Load(strIn);
			else // else we're handling a string, so load that.
				doc.LoadXml(strIn);

			//Use the C14N transform to build up a canonical XmlDocument.
			System.Security.Cryptography.Xml.XmlDsigC14NTransform transform = new System.Security.Cryptography.Xml.XmlDsigC14NTransform();
			// The parameterless transform leaves XML comments out of the canonical form, so
			// editing comments does not change the mark.
			transform.LoadInput(doc);

			//Get back a stream that contains the canonical XmlDocument.
			System.IO.Stream c14nstream = (System.IO.Stream) transform.GetOutput(typeof(System.IO.Stream));
			String strOut;


			/* This is a Stream that we access as a byte array (to allow us to access it easily)
             * The string we return to the function is the (UTF-8 encoded) output of this byte array.*/

			byte[] inBytes = new byte[c14nstream.Length];

			// Rewind so the read covers the whole canonical output.
			c14nstream.Position = 0;
			c14nstream.Read(inBytes, 0, (int)c14nstream.Length);

			strOut = System.Text.Encoding.UTF8.GetString(inBytes);

            return strOut;
        }
        /// <summary>
        /// SHA-1 yields 20 bytes, so the Base64 result is always 28 characters ending in one '='.
        /// </summary>
        [STAThread]
        public string MakeSHA1(string strIn)
        {

            // Make the Hashed value from the Canonical XML
			// and return the Base64 encoded string.
            string strOut = System.Convert.ToBase64String(System.Security.Cryptography.SHA1.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(strIn))).Replace("-", "");

            return strOut;
        }

    }
}
