/*
 * Holds the data for an icon button. The constructor builds BaseAddress from url, name and
 * extension, so changing Url, Name or Extention afterwards leaves BaseAddress as it was.
 */
namespace Modules.Ticket.Blazor.Shared
{
    public class ButtonIconModel
    {
        public string Name { get; set; }
        public string Alt { get; set; } = "";
        public string BaseAddress { get; set; } = "";
        public string Extention { get; set; } = ".svg"; //Png - svg
        public ButtonIconModel(string name, string extention = ".svg", int order = 0, string url = "./assets/images/")
        {
            Name = name;
            Extention = extention;
            Order = order;
            Url = url;
            // With the defaults, new ButtonIconModel("close") gives "./assets/images/close.svg".
            BaseAddress = url + name + extention;
        }
        public int Order { get; set; }
        public string Url { get; set; }
        public string Class { get; set; }
        public string SubClass { get; set; }
        public bool Disabled { get; set; }
    }
}
