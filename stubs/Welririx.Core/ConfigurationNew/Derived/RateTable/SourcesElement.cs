// Stand-in for the Welririx.Core configuration framework: the node source list of one rate code type in the "RateTable" settings.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Welririx.Core.ConfigurationNew.Derived.RateTable
{
    public class SourcesElement
    {
        private readonly ReadOnlyCollection<SourceConfigElement> _sources;

        /// <param name="section">The rate code type's element, whose &lt;Source&gt; children are read; null gives an empty list.</param>
        internal SourcesElement(XElement section)
        {
            List<SourceConfigElement> sources = new List<SourceConfigElement>();
            if (section != null)
            {
                foreach (XElement source in section.Elements("Source"))
                {
                    sources.Add(new SourceConfigElement(source));
                }
            }
            _sources = sources.AsReadOnly();
        }

        public IEnumerable<SourceConfigElement> Sources
        {
            get { return _sources; }
        }
    }
}
