/*
 * End-to-end tests that drive the app through the text phone. xUnit makes a new instance per test,
 * so each test gets a fresh Phone built from contacts.txt. Run numbers the screen's items with
 * Show before each command and returns the final screen, and Opened decodes the latest URI the app
 * opened. Commands are item numbers, optionally followed by =text to type into an entry.
 */
using System;
using System.Linq;
using Jalbenor.SinpeMovil.ViewModels;
using Jalbenor.SinpeMovil.Views;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
    readonly Phone phone = new Phone("contacts.txt");

    string Opened => Uri.UnescapeDataString(Phone.Opened.Last().AbsoluteUri);

    string Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            // Show must run before Do because it rebuilds the item list that the numbers refer to.
            phone.Show();
            phone.Do(command);
        }
        return phone.Show();
    }

    [Fact]
    public void StartsOnTheTabbedMainPageWithEachPageBound()
    {
        var tabs = (MainPage)((NavigationPage)phone.App.MainPage).CurrentPage;
        Assert.Equal(new[] { "Enviar", "Consultar" }, tabs.Children.Select(p => p.Title));
        Assert.IsType<SendPageViewModel>(tabs.Children[0].BindingContext);
        Assert.IsType<ConsultPageViewModel>(tabs.Children[1].BindingContext);
    }

    [Fact]
    public void SendsMoneyOnlyWhileNumberAndAmountAreFilled()
    {
        Assert.DoesNotContain("requerido", Run());
        // Typing an amount and then clearing it is what makes its required message appear; without
        // an edit none shows.
        var screen = Run("3=88881111", "6=5000", "6=");
        Assert.Contains("8888-1111", screen);
        Assert.Contains("Transferir: \nEl Monto es requerido", screen);
        Assert.Contains("(Enviar dinero) disabled", screen);
        Run("6=5000", "7=Almuerzo", "8");
        Assert.Equal("sms:2627?body=PASE 5000 88881111 Almuerzo", Opened);
        // Clearing the description: TrimEnd leaves no trailing space after the number.
        Run("7=", "8");
        Assert.Equal("sms:2627?body=PASE 5000 88881111", Opened);
    }

    [Fact]
    public void ShowsTheNumbersContactOnLeavingTheEntryUntilTheNumberChanges()
    {
        Assert.Contains("Luis Vargas", Run("3=87772222", "6"));
        // Changing one digit clears the contact found on leaving the entry.
        Assert.DoesNotContain("Luis Vargas", Run("3=87772223"));
    }

    [Fact]
    public void SearchesTheContactsAndChoosesOne()
    {
        Assert.Contains("[5] 7012-4444 María Solís", Run("5"));
        Assert.EndsWith("[2] 7012-4444 María Solís\n", Run("1=MARÍ"));
        Assert.EndsWith("[2] 8777-2222 Luis Vargas\n", Run("1=2222"));
        Assert.Contains("[5] 7012-4444 María Solís", Run("1="));
        Assert.Contains("Luis Vargas\n[3] Número de Télefono: 8777-2222", Run("3", "6=100", "8"));
        Assert.Equal("sms:2627?body=PASE 100 87772222", Opened);
    }

    [Fact]
    public void ListsOnlyTheFavouritesAndChoosesOne()
    {
        Assert.EndsWith("[1] 88881111 Ana Mora\n[2] 60123333 Carlos Jiménez\n", Run("4"));
        Assert.Contains("Carlos Jiménez\n[3] Número de Télefono: 6012-3333", Run("2"));
    }

    [Fact]
    public void ConsultsBalanceMovementsDeactivatesAndOpensTheSite()
    {
        Assert.Contains("Versión: 1.0.0.0", Run("2"));
        Run("3", "4", "5", "6");
        // Phone.Opened is static but emptied by each new Phone, so it holds just this test's four
        // URIs.
        Assert.Equal(new[] { "SALDO", "MOVIMIENTOS", "INACTIVE", "https://www.fabrikam.com/" },
            Phone.Opened.Select(uri => Uri.UnescapeDataString(uri.AbsoluteUri).Replace("sms:2627?body=", "")));
    }
}
