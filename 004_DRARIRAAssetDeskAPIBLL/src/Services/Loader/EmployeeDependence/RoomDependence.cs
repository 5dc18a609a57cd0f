/*
 * Keeps an employee's room link in line with the Room name on the cloud record, and only does so
 * while its transfer option is activated. Rooms are read without tracking on the first activated
 * call and cached in the instance. When location transfer is active, a room must also share the
 * employee's current LocationID to match. Linking to an existing room also copies that room's
 * floor, building and location onto the employee. A name that matches no room produces a new room
 * at the employee's location. That room is added and cached only when saveNow is true.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader.EmployeeDependence
{
    internal class RoomDependence
    {
        public string PropertyName { get; set; } = "Room";

        private readonly IRepository<Room> _repository;
        private readonly CloudTransferOptionModel _transferOptionModel;

        public RoomDependence(IRepository<Room> repository, CloudTransferOptionModel transferOption)
        {
            _repository = repository;
            _transferOptionModel = transferOption;
        }

        public bool IsActivated => _transferOptionModel.IsActivated;

        public DifferenceObject? Difference { get; private set; }
        private List<Room>? rooms;

        public List<Room>? RoomList => rooms;

        /// <summary>
        /// Returns null when the option is off, when the cloud room is blank and no old room is
        /// found, or when the employee already has the matched room.
        /// </summary>
        public DifferenceObject? ManageDependence(Employee existEmployee, CloudEmployeeModel cloudEmployee, bool saveNow, string userId, bool locationActivated)
        {
            if (!IsActivated)
                return null;

            if (rooms == null)
            {
                // AsNoTracking means the cached Room objects are not tracked by the Entity
                // Framework context, so changes made to them are not tracked for saving.
                rooms = _repository.GetAsync(x => true, default).AsNoTracking().ToList();
            }

            Difference = new DifferenceObject
            {
                State = DifferenceState.Changed,
                Property = PropertyName,
                DisplayValue = existEmployee.FullName()
            };

            Room? oldRoom = null;
            // oldRoom stays null if the stored RoomID is missing from the cache.
            if (existEmployee.RoomID != null)
            {
                oldRoom = rooms.Find(x => x.RoomID == existEmployee.RoomID.Value);
            }

            //Remove Connection
            if (string.IsNullOrEmpty(cloudEmployee.Room))
            {
                // A blank room clears only RoomID; the employee's floor, building and location are
                // left as they are.
                if (oldRoom != null)
                {
                    existEmployee.RoomID = null;
                    Difference.ExistValue = oldRoom.RoomName;
                }
                else
                {
                    Difference = null;
                }
            }
            else
            {
                var newRoom = rooms.Find(x => x.RoomName == cloudEmployee.Room);

                // The name-only match is replaced, not combined. The room must also share the
                // employee's LocationID as it stands at this call, so an earlier location update
                // for the same employee changes which room matches; two null LocationIDs also
                // count as equal.
                if (locationActivated)
                {
                    newRoom = rooms.Find(x => x.RoomName == cloudEmployee.Room && x.LocationID == existEmployee.LocationID);
                }

                if (newRoom == null)
                {
                    // The new room takes the employee's current LocationID, which may be null.
                    newRoom = new Room
                    {
                        RoomName = cloudEmployee.Room,
                        RoomTypeID = 1,
                        LocationID = existEmployee.LocationID,
                        Description = "Cloud Import: " + cloudEmployee.Room,
                        LastUpdate = DateTime.Now,
                        LastUpdateUser = userId,
                        SystemEntry = false
                    };
                    // Without saveNow, the room is not added and the employee is not changed, but
                    // the difference is still reported.
                    if (saveNow)
                    {
                        _repository.Add(newRoom, true);
                        existEmployee.RoomID = newRoom.RoomID;
                        // The employee takes the new room's location, which is its own.
                        existEmployee.LocationID = newRoom.LocationID;

                        // An unsaved room has no ID to link later employees to.
                        rooms.Add(newRoom);
                    }

                    Difference.ExistValue = oldRoom?.RoomName;
                    Difference.NewValue = cloudEmployee.Room;
                }
                else
                {
                    if (existEmployee.RoomID == newRoom.RoomID)
                    {
                        Difference = null;
                    }
                    else
                    {
                        // Moving to an existing room overwrites four fields on the employee, so
                        // the room's location replaces any location set earlier in the same pass.
                        existEmployee.RoomID = newRoom.RoomID;
                        existEmployee.FloorID = newRoom.FloorID;
                        existEmployee.BuildingID = newRoom.BuildingID;
                        existEmployee.LocationID = newRoom.LocationID;

                        Difference.ExistValue = oldRoom?.RoomName;
                        Difference.NewValue = cloudEmployee.Room;
                    }

                }
            }

            return Difference;
        }
    }
}
