using System.Dynamic;

namespace SportsDataInterface.Domain.ScriptServices
{
    /// <summary>
    /// A host object for scripts whose members are looked up by name at run time: both $.name and
    /// $["a.b"] read GetValue with that name.
    /// </summary>
    public abstract class BaseScriptObject : DynamicObject
    {
        protected abstract string GetValue(string key);

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = GetValue(binder.Name);
            return true;
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            result = GetValue(indexes[0]?.ToString());
            return true;
        }
    }
}
