/*
 * Customer log metadata types: a plain string at 0 or a bill at 1.
 */
namespace PelvaVo.Models;

public enum CustomerLogMetaType
{
    String = 0,
    Bill = 1
}
