using System;
using System.IO;
using DRAREREX.BusinessLayer.Contracts.Map;

namespace DRAREREX.Tests.MapModel
{
    /// <summary>
    /// The image resource a caller hands in: saved by name, its loader not saved.
    /// </summary>
    [Serializable]
    public class TestImageResource : IMapImageResource
    {
        [NonSerialized]
        private Func<Stream> _loader;

        public TestImageResource(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public Func<Stream> Loader
        {
            get { return _loader; }
            set { _loader = value; }
        }

        public override bool Equals(object obj)
        {
            return obj is TestImageResource other && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
