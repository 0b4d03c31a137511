// Part of the client stand-in for the client SDK's entity category (Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities):
// what the web client (023) adds: a category as the category and behavior services describe it.
namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities
{
    using System.Drawing;

    public partial class EntityCategory
    {
        public EntityCategory(long id, Color color, string systemName, string name, string description, object glyph, bool checkedOut, bool active)
            : this(id, name, systemName)
        {
            Color = color;
            Description = description;
            IsCheckedOut = checkedOut;
            IsEnabled = active;
        }

        public Color Color { get; private set; }
        public string Description { get; private set; }
        /// <summary>The category is assigned automatically.</summary>
        public bool IsCheckedOut { get; private set; }
    }
}
