/*
 * The contract the host calls on each plug-in it loads.
 */
using System.Threading.Tasks;
namespace Obsalin;

public interface IPlugin2
{
    string Name();
    FrmTemplate PluginForm();
    Task Start();
    void Stop();
    void ResetCount();
}
