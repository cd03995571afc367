// Stand-in for Prism for Xamarin.Forms, which no registry here serves: only the members this app calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Behaviors")]

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplication : Application
    {
        protected PrismApplication(IPlatformInitializer initializer)
        {
            var navigation = new NavigationService();
            NavigationService = navigation;
            initializer?.RegisterTypes(navigation);
            RegisterTypes(navigation);
            OnInitialized();
        }

        protected INavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void RegisterForNavigation<TView>() where TView : Page;

        void RegisterInstance<T>(T instance);
    }
}

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns nothing, where Prism's SetProperty returns whether the value changed.
        /// </summary>
        protected void SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return;
            storage = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Prism.Navigation
{
    public interface INavigationParameters
    {
        T GetValue<T>(string key);
    }

    public class NavigationParameters : Dictionary<string, object>, INavigationParameters
    {
        public T GetValue<T>(string key) => TryGetValue(key, out var value) ? (T)value : default;
    }

    public interface INavigatedAware
    {
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationService
    {
        Task NavigateAsync(string name);

        Task GoBackAsync(INavigationParameters parameters);
    }

    class NavigationService : INavigationService, IContainerRegistry
    {
        readonly Dictionary<string, Type> pages = new Dictionary<string, Type>();
        readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public void RegisterForNavigation<TView>() where TView : Page => pages[typeof(TView).Name] = typeof(TView);

        public void RegisterInstance<T>(T instance) => instances[typeof(T)] = instance;

        public async Task NavigateAsync(string name)
        {
            foreach (var segment in name.Split('/'))
            {
                var page = (Page)Resolve(pages[segment]);
                AutowireViewModel(page);
                foreach (var child in (page as TabbedPage)?.Children ?? Enumerable.Empty<Page>())
                    AutowireViewModel(child);
                if (Application.Current.MainPage is NavigationPage navigationPage)
                    await navigationPage.PushAsync(page);
                else
                    Application.Current.MainPage = page;
            }
        }

        public async Task GoBackAsync(INavigationParameters parameters)
        {
            var navigationPage = (NavigationPage)Application.Current.MainPage;
            await navigationPage.PopAsync();
            var page = navigationPage.CurrentPage;
            if (page is TabbedPage tabbedPage)
                page = tabbedPage.CurrentPage;
            (page.BindingContext as INavigatedAware)?.OnNavigatedTo(parameters);
        }

        void AutowireViewModel(Page page)
        {
            var viewType = page.GetType();
            var viewModelType = viewType.Assembly.GetType(viewType.FullName.Replace(".Views.", ".ViewModels.") + "ViewModel");
            if (viewModelType != null)
                page.BindingContext = Resolve(viewModelType);
        }

        /// <summary>
        /// Builds a type from its first public constructor, resolving parameters recursively, so
        /// each page and view model gets a fresh instance; Prism resolves through its dependency
        /// injection container instead.
        /// </summary>
        object Resolve(Type type)
        {
            if (type == typeof(INavigationService))
                return this;
            if (instances.TryGetValue(type, out var instance))
                return instance;
            var constructor = type.GetConstructors()[0];
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}

namespace Prism.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public string EventName { get; set; }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += (sender, e) => BindingContext = bindable.BindingContext;
            var eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            eventInfo.AddEventHandler(bindable, GetType().GetTypeInfo().GetDeclaredMethod(nameof(OnEventRaised)).CreateDelegate(eventInfo.EventHandlerType, this));
        }

        void OnEventRaised(object sender, EventArgs e)
        {
            if (Command?.CanExecute(e) == true)
                Command.Execute(e);
        }
    }
}
