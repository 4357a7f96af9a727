namespace Rendazo.ApplicationModel.ObjectFactory
{
    /// <summary>
    /// Creates instances of <typeparamref name="T"/> through the container, when they are needed
    /// (the container injects the factory, not the object).
    /// </summary>
    public class ObjectFactory<T>
    {
        private readonly IUnityContainer _container;

        public ObjectFactory(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// A new instance of <typeparamref name="T"/>, its dependencies resolved by the container.
        /// </summary>
        public T CreateNewInstance()
        {
            return _container.Resolve<T>();
        }
    }
}
