// The namespace of the production-line board (Kanban.Sc_ProductionLineKB), which MI_EquipmentBillList imports
// without using; the board itself comes with the production-line list.
namespace Kanban
{
}
