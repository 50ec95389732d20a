/*
 * The calls a plug-in offers the host program: its name, the form to show, and start, stop and
 * reset of its counts.
 */
using System.Threading.Tasks;

namespace Obsalin
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }
}
