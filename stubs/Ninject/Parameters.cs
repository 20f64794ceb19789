// Stand-in for Ninject's parameters (Ninject.Parameters.IParameter and ConstructorArgument): a
// named value handed to a factory for one constructor argument.
namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }

        object Value { get; }
    }

    public class ConstructorArgument : IParameter
    {
        public ConstructorArgument(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
