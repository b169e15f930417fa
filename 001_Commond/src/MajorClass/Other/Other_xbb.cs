/*
 * Parses the XML string into an XbbData and returns its OutText report, passing is_simple straight
 * through.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Commond.MajorClass.Other
{
    public class Other_xbb
    {
        public string calResult(string xmlDat, Boolean is_simple)
        {
            XbbData xbb = new XbbData(xmlDat);
            string str;
                str = xbb.OutText(is_simple);
            return str;
        }
    }
}
