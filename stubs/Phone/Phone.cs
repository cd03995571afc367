// Stand-in phone, the app's host off a device: Forms' platform services, the address book and a text screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Jalbenor.SinpeMovil;
using Jalbenor.SinpeMovil.Domains;
using Jalbenor.SinpeMovil.Services;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public class Phone : IPlatformInitializer, IContactService, ISystemResourcesProvider
{
    readonly List<Contact> contacts;
    readonly List<Element> items = new List<Element>();
    InputView focused;

    public Phone(string contactsFile)
    {
        contacts = File.ReadLines(contactsFile).Select(line => line.Split(';'))
            .Select(f => new Contact { Name = f[0], Number = f[1], IsFavorite = f.Length > 2 }).ToList();
        Device.PlatformServices = DispatchProxy.Create<IPlatformServices, PlatformServices>();
        Opened.Clear();
        DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
        App = new App(this);
    }

    public App App { get; }

    public static List<Uri> Opened { get; } = new List<Uri>();

    public static void Main(string[] args)
    {
        var phone = new Phone(args[0]);
        for (var command = ""; command != null && command != "q"; command = Console.ReadLine())
        {
            phone.Do(command);
            Console.Write(phone.Show() + "> ");
        }
    }

    public void Do(string command)
    {
        var parts = command.Split(new[] { '=' }, 2);
        if (command == "back")
            ((NavigationPage)App.MainPage).PopAsync();
        int.TryParse(parts[0], out var n);
        var item = items.ElementAtOrDefault(n - 1);
        Focus(item as InputView);
        if (item is InputView input && parts.Length == 2)
            input.Text = parts[1];
        else if (item is Page tab)
            ((TabbedPage)tab.Parent).CurrentPage = tab;
        else if (item is Button button)
            ((IButtonController)button).SendClicked();
        else if (item is View view && view.GestureRecognizers.FirstOrDefault() is TapGestureRecognizer tap)
            tap.SendTapped(view);
    }

    public string Show()
    {
        items.Clear();
        var screen = "";
        var page = ((NavigationPage)App.MainPage).CurrentPage;
        if (page is TabbedPage tabs)
        {
            screen = string.Concat(tabs.Children.Select(tab => Item(tab, tab == tabs.CurrentPage ? $"<{tab.Title}> " : tab.Title + " "))) + "\n";
            page = tabs.CurrentPage;
        }
        return screen + Show(((ContentPage)page).Content);
    }

    string Show(Element element)
    {
        if (element is VisualElement visual && !visual.IsVisible)
            return "";
        if (element is InputView input)
            return Item(input, $"{input.Placeholder}: {input.Text}\n");
        if (element is Button button)
            return Item(button, $"({button.Text}){(button.IsEnabled ? "" : " disabled")}\n");
        var children = ((IElementController)element).LogicalChildren.AsEnumerable();
        if (element is ListView list)
            children = new[] { list.HeaderElement }.Concat(((ITemplatedItemsView<Cell>)list).TemplatedItems.Select(cell => ((ViewCell)cell).View));
        var text = element is Label label ? (label.Text ?? label.FormattedText.ToString()) + "\n" : string.Concat(children.Select(Show));
        return element is View view && view.GestureRecognizers.Any() ? Item(view, text.Replace('\n', ' ').TrimEnd() + "\n") : text;
    }

    string Item(Element element, string text)
    {
        items.Add(element);
        return $"[{items.Count}] {text}";
    }

    void Focus(InputView input)
    {
        if (focused == input)
            return;
        ((IElementController)focused)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        ((IElementController)input)?.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        focused = input;
    }

    void IPlatformInitializer.RegisterTypes(IContainerRegistry containerRegistry) => containerRegistry.RegisterInstance<IContactService>(this);

    public IEnumerable<Contact> GetContacts() => contacts;

    /// <summary>
    /// An empty dictionary, with none of the system styles a real platform supplies.
    /// </summary>
    public IResourceDictionary GetSystemResources() => new ResourceDictionary();

    // Prints an opened URI (the messaging app, the browser); what no page calls answers a default.
    public class PlatformServices : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Records and prints the URI instead of handing it to the operating system.
            if (method.Name == nameof(IPlatformServices.OpenUriAction))
            {
                Opened.Add((Uri)args[0]);
                Console.WriteLine("Opened " + args[0]);
            }
            // Runs the action at once on the calling thread, where Xamarin.Forms would queue it on
            // the UI thread.
            if (method.Name == nameof(IPlatformServices.BeginInvokeOnMainThread))
                ((Action)args[0])();
            if (method.Name == nameof(IPlatformServices.GetAssemblies))
                return AppDomain.CurrentDomain.GetAssemblies();
            // Every other platform service gets a default value (zero, false or null) instead of a
            // real answer.
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }
}
