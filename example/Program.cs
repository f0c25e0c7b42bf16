using System;
using System.IO;
using System.Windows.Forms;

namespace FennoVia;

// Plays the calling program: shows the three dialogs in turn and prints what each returns.
// Arguments, both optional: a stored customer name and a stored interval in minutes.
internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        AppSettings settings = new();
        if (args.Length > 0) settings.LastCustomerName = args[0];
        if (args.Length > 1) settings.IntervalMinutes = int.Parse(args[1]);

        string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
        using CustomerNameForm customer = new(settings.LastCustomerName, settings.IntervalMinutes, Path.Combine(exeFolder, "Screenshots"), exeFolder);
        DialogResult result = customer.ShowDialog();
        Console.WriteLine($"CustomerNameForm: {result}, name [{customer.CustomerName}], interval {customer.IntervalMinutes}");
        if (result == DialogResult.OK)
        {
            settings.LastCustomerName = customer.CustomerName;
            settings.IntervalMinutes = customer.IntervalMinutes;
        }

        using NamePromptForm prompt = new();
        Console.WriteLine($"NamePromptForm: {prompt.ShowDialog()}, suffix [{prompt.FileSuffix}]");

        using SettingsForm form = new(settings);
        Console.WriteLine($"SettingsForm: {form.ShowDialog()}");
        foreach (var property in typeof(AppSettings).GetProperties())
            Console.WriteLine($"  {property.Name} = {property.GetValue(form.Settings)}");
    }
}
