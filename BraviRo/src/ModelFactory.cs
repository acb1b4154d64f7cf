/*
 * Creates or adopts models, attaching each one to a root model and registering it with the version
 * logger.
 */
using BraviRo.Versioning;

namespace BraviRo
{
    public static class ModelFactory
    {
        public static T Create<T>(ModelBase root) where T : ModelBase, new()
        {
            T model = new T();
            Register<T>(root, model);
            return model;
        }

        public static void Register(ModelBase root, params ModelBase[] models)
        {
            foreach (var model in models)
            {
                Register<ModelBase>(root, model);
            }
        }
        public static T Register<T>(ModelBase root, T model) where T : ModelBase
        {
            ((IRootModelProvider)model).RootModel = root;
            ModelVersionLoger.Instance.Register(model);
            return model;
        }

    }
}
