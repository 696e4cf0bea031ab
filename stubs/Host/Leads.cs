// Stand-in for the host program's lead model: only the members the plug-in sets.
namespace Obsalin.Shared.Application
{
    public class LeadTarget
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class Lead
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public string Message { get; set; }
    }
}
