// Stand-in for ThermaCAM Reporter 7's report manager (MTXQUICKREPORTLib), a host program: a plain
// stand-in. It lists the .dot files of the template folder named by TemplateDir under the
// Reporter key (HKLM\Software\ThermaCAM\Reporter 7.x), and CreateReport writes the template and
// the images added to a text file beside the template.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace MTXQUICKREPORTLib
{
    public class QuickReportMgrClass
    {
        private readonly List<string> m_images = new List<string>();
        private readonly List<string> m_templates = new List<string>();

        public QuickReportMgrClass()
        {
            using (RegistryKey thermaCam = Registry.LocalMachine.OpenSubKey(@"Software\ThermaCAM"))
            {
                foreach (string name in thermaCam.GetSubKeyNames())
                {
                    using (RegistryKey reporter = thermaCam.OpenSubKey(name))
                    {
                        string folder = reporter.GetValue("TemplateDir") as string;
                        if (name.StartsWith("Reporter", StringComparison.OrdinalIgnoreCase) && Directory.Exists(folder))
                        {
                            m_templates.AddRange(Directory.GetFiles(folder, "*.dot"));
                        }
                    }
                }
            }
            m_templates.Sort(StringComparer.Ordinal);
        }

        public int CountTemplates()
        {
            return m_templates.Count;
        }

        public string GetTemplate(int index)
        {
            return m_templates[index];
        }

        public void AddImage(string fileName)
        {
            m_images.Add(fileName);
        }

        /// <summary>Writes &lt;template&gt;.report.txt: the template, then one image a line.</summary>
        public void CreateReport(string template)
        {
            List<string> lines = new List<string> { template };
            lines.AddRange(m_images);
            File.WriteAllLines(template + ".report.txt", lines.ToArray());
        }
    }
}
