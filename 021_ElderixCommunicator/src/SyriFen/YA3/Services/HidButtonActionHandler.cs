/*
 * Delegate taking one HidButtonAction; with no access modifier it is internal to its assembly.
 */
using SyriFen.HidService;

namespace SyriFen.YA3.Services
{
    delegate void HidButtonActionHandler(HidButtonAction action);
}
