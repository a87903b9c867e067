using System;
using System.Text;
using System.Xml;

namespace FileSync.Core
{
	/// <summary>
	/// Writes and reads job files (.fsj): an XML document holding a job's name, its two folders
	/// and the date it was saved.
	/// </summary>
	public class Config
	{
		public void SaveJob(string fileName, string jobName, string sourceDirectory, string destinationDirectory, string savedDate)
		{
			using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
			{
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				writer.WriteStartElement("job");
				writer.WriteElementString("name", jobName);
				writer.WriteElementString("sourceDirectory", sourceDirectory);
				writer.WriteElementString("destinationDirectory", destinationDirectory);
				writer.WriteElementString("savedDate", savedDate);
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// Returns the job name, source folder and destination folder at indices 0, 1 and 2.
		/// </summary>
		public string[] LoadJob(string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			XmlElement job = document.DocumentElement;
			return new string[] { job["name"].InnerText, job["sourceDirectory"].InnerText, job["destinationDirectory"].InnerText };
		}
	}
}
