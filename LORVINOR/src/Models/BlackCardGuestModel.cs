/*
 * Holds a guest's identity and barcode, and raises PropertyChanged only when IsUnlocked is
 * assigned. Initials joins the first letter of each name, so "Ada" and "Lovelace" give "AL"; a
 * null or empty name adds nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models;

public partial class BlackCardGuestModel : INotifyPropertyChanged
{
    private bool _isUnlocked;

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public string GaldalinUserId { set; get; }
    public string FirstName { set; get; }
    public string LastName { set; get; }
    public string Barcode { set; get; }
    public bool IsUnlocked
    {
        set
        {
            _isUnlocked = value;
            // Raises the event on every assignment, even when the value is unchanged.
            OnPropertyChanged();
        }
        get => _isUnlocked;
    }

    // Dynamic properties
    public string Initials => FirstName?.Substring(0, Math.Min(1, FirstName.Length)) + LastName?.Substring(0, Math.Min(1, LastName.Length));
    /// <summary>
    /// Gives "Ada L." for that pair; a null LastName leaves "Ada .".
    /// </summary>
    public string NameDisplay => FirstName + " " + LastName?.Substring(0, Math.Min(1, LastName.Length)) + ".";
}
