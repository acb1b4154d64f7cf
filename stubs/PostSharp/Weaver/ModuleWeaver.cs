// Stand-in for PostSharp's build step, as a Fody weaver: it makes the LocationInterceptionAspect
// attributes (BridaRex's [Notify] and the like) act on the properties that carry them. A woven
// setter of property P with value type T reads
//     WovenLocation.SetValue<T>(this, "P", value, new Action<T>(this.<set_P>Proceed));
// where <set_P>Proceed is a new private method holding the original setter body. WovenLocation
// (in the stand-in PostSharp assembly) then calls the aspects' OnSetValue.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;

public class ModuleWeaver : BaseModuleWeaver
{
    private const string AspectTypeName = "PostSharp.Aspects.LocationInterceptionAspect";

    private readonly Dictionary<string, bool> isAspectType = new Dictionary<string, bool>();
    private TypeDefinition aspectType;

    public override IEnumerable<string> GetAssembliesForScanning()
    {
        yield return "mscorlib";
        yield return "netstandard";
    }

    /// <summary>
    /// Weaves the properties with an aspect on the property, on its setter or on its field named
    /// _ + the property name, and all properties of a class with an aspect on the class: the rule
    /// of WovenLocation.Find. Only instance properties of classes that have a setter with a body.
    /// </summary>
    public override void Execute()
    {
        foreach (TypeDefinition type in ModuleDefinition.GetTypes().ToList())
        {
            if (!type.IsClass || type.IsValueType)
                continue;
            bool classAspect = type.CustomAttributes.Any(IsAspect);
            foreach (PropertyDefinition property in type.Properties.ToList())
            {
                MethodDefinition setter = property.SetMethod;
                if (setter == null || !setter.HasBody || setter.IsStatic || setter.Parameters.Count != 1)
                    continue;
                FieldDefinition field = type.Fields.FirstOrDefault(f => !f.IsStatic && f.Name == "_" + property.Name);
                if (classAspect
                    || property.CustomAttributes.Any(IsAspect)
                    || setter.CustomAttributes.Any(IsAspect)
                    || (field != null && field.CustomAttributes.Any(IsAspect)))
                    Weave(type, property, setter);
            }
        }
    }

    private bool IsAspect(CustomAttribute attribute)
    {
        string name = attribute.AttributeType.FullName;
        bool result;
        if (!isAspectType.TryGetValue(name, out result))
        {
            for (TypeDefinition type = attribute.AttributeType.Resolve(); type != null; type = type.BaseType == null ? null : type.BaseType.Resolve())
            {
                if (type.FullName == AspectTypeName)
                {
                    aspectType = type;
                    result = true;
                    break;
                }
            }
            isAspectType[name] = result;
        }
        return result;
    }

    private void Weave(TypeDefinition type, PropertyDefinition property, MethodDefinition setter)
    {
        // The setter keeps its place, flags and attributes (the code calls it); its body and
        // parameter move to the new private method <set_P>Proceed.
        MethodBody body = setter.Body;
        MethodDebugInformation debug = setter.DebugInformation;
        MethodDefinition proceed = new MethodDefinition("<" + setter.Name + ">Proceed", MethodAttributes.Private | MethodAttributes.HideBySig, setter.ReturnType);
        ParameterDefinition value = setter.Parameters[0];
        TypeReference valueType = value.ParameterType;
        setter.Parameters.RemoveAt(0);
        proceed.Parameters.Add(value);
        setter.Parameters.Add(new ParameterDefinition(value.Name, ParameterAttributes.None, valueType));
        proceed.Body = body;
        setter.Body = new MethodBody(setter);
        foreach (SequencePoint point in debug.SequencePoints)
            proceed.DebugInformation.SequencePoints.Add(point);
        debug.SequencePoints.Clear();
        proceed.DebugInformation.Scope = debug.Scope;
        debug.Scope = null;
        type.Methods.Add(proceed);

        MethodReference proceedReference = proceed;
        if (type.HasGenericParameters)
        {
            GenericInstanceType self = new GenericInstanceType(type);
            foreach (GenericParameter parameter in type.GenericParameters)
                self.GenericArguments.Add(parameter);
            proceedReference = new MethodReference(proceed.Name, proceed.ReturnType, self) { HasThis = true };
            proceedReference.Parameters.Add(new ParameterDefinition(valueType));
        }

        GenericInstanceType action = new GenericInstanceType(ModuleDefinition.ImportReference(FindTypeDefinition("System.Action`1")));
        action.GenericArguments.Add(valueType);
        MethodReference actionConstructor = new MethodReference(".ctor", TypeSystem.VoidReference, action) { HasThis = true };
        actionConstructor.Parameters.Add(new ParameterDefinition(TypeSystem.ObjectReference));
        actionConstructor.Parameters.Add(new ParameterDefinition(TypeSystem.IntPtrReference));

        MethodDefinition setValue = aspectType.Module.GetType("PostSharp.Aspects.Internals.WovenLocation").Methods.First(m => m.Name == "SetValue");
        GenericInstanceMethod setValueOfT = new GenericInstanceMethod(ModuleDefinition.ImportReference(setValue));
        setValueOfT.GenericArguments.Add(valueType);

        ILProcessor il = setter.Body.GetILProcessor();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldstr, property.Name);
        il.Emit(OpCodes.Ldarg_1);
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldftn, proceedReference);
        il.Emit(OpCodes.Newobj, actionConstructor);
        il.Emit(OpCodes.Call, setValueOfT);
        il.Emit(OpCodes.Ret);
    }
}
