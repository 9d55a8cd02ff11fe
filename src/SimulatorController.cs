/*
 * Mirrors a remote workbench simulator into ToyManager by polling JSON user files over HTTP.
 * getUsers and getUserData fetch files through WWWWrapper and cache the results in the static
 * users and userData fields. startSimulatorHeartbeat loads the current user's data and applies
 * every connected tool, the connected chassis and its filled ports. It then starts detectChanges,
 * which re-requests the user file as soon as each request ends and compares it with the previous
 * copy. Changed tag, vehicle and port entries become setToolState, setChassisState and
 * setVehiclePartState calls, and stopSimulatorHeartbeat ends the loop at the next callback.
 */
using SimpleJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using WorkbenchApi;
using WorkbenchApi.Core;

public class SimulatorController
{
    private const string URL_BASE = "http://workbench-simulator.example/workbench_simulator";

    /// <summary>
    /// With the default -1 the requested file name is user-1.json.
    /// </summary>
    public static int userID = -1; // Set this value after menu has loaded to pull down correct user data.

    public static bool isInternal = false;
    public static JSONNode users;
    public static JSONNode userData;

    private static bool _heartbeatStarted = false;
    private static JSONNode _oldUserData;

    public SimulatorController()
    {

    }

    public static bool isActive
    {
        get
        {
            return _heartbeatStarted;
        }
    }

    public static WMPromise<JSONNode> getUsers()
    {
        // isInternal selects users-wm.json instead of users.json; on success the "users" member is
        // cached in users.
        WMPromise<JSONNode> tPromise = WWWWrapper.instance.requestJSON(URL_BASE + "/file.php?name=" + (isInternal ? "users-wm" : "users") + ".json");

        tPromise.done(delegate (JSONNode pData)
        {
            users = pData["users"];
        });

        return tPromise;
    }

    public static WMPromise<JSONNode> getUserData(bool pSetUserData = true)
    {
        WMPromise<JSONNode> tPromise = WWWWrapper.instance.requestJSON(URL_BASE + "/file.php?name=user" + userID + ".json");

        // The caching callback is registered first, so later done callbacks on the returned
        // promise see userData already replaced.
        if (pSetUserData)
        {
            tPromise.done(delegate (JSONNode pData)
            {
                userData = pData;
            });
        }

        return tPromise;
    }

    public static void setUser(int pID)
    {
        Debug.Log("[SimulatorController](setUser) " + pID);
        userID = pID;
    }

    public static string getTimestamp()
    {
        return DateTime.Now.ToString();
    }

    public static JSONNode getComponent(string pComponentID)
    {
        // Reads the cached userData, so getUserData must have succeeded first; the component id is
        // a key under "components".
        return userData["components"][pComponentID];
    }

    public static JSONNode getComponentTag(string pComponentID, string pTagID)
    {
        return getComponent(pComponentID)["tags"][pTagID];
    }

    public static JSONNode getComponentPort(string pComponentID, int pVehicleID, int pPortID)
    {
        return getVehicle(pComponentID, pVehicleID)["ports"][pPortID];
    }

    public static JSONNode getVehicle(string pComponentID, int pID = -1)
    {
        JSONNode tComponent = getComponent(pComponentID);
        // A negative pID falls back to the component's connected_vehicle index: with
        // connected_vehicle 2, getVehicle(id) returns vehicles[2].
        return tComponent["vehicles"][pID > -1 ? pID : tComponent["connected_vehicle"].AsInt];
    }

    public static bool vehicleIsConnected(string pComponentID, int pID = -1)
    {
        // With no id, this only checks that connected_vehicle is not the text null; with an id it
        // compares the index.
        if (pID == -1)
        {
            return getComponent(pComponentID)["connected_vehicle"].Value != "null";
        }
        return getComponent(pComponentID)["connected_vehicle"].AsInt == pID;
    }

    public static void startSimulatorHeartbeat()
    {
        _heartbeatStarted = true;
        getUserData().done(_onHeartbeatStartUserDataDone);
    }

    public static void stopSimulatorHeartbeat()
    {
        _heartbeatStarted = false;
    }

    private static void _onHeartbeatStartUserDataDone(JSONNode pData)
    {
        if (!_heartbeatStarted)
        {
            return;
        }

        // Reads the cached userData rather than pData; both are the same node because
        // getUserData's caching callback ran first.
        JSONNode tComponents = userData["components"];

        // Tools
        JSONNode tTagReader = tComponents["rfid_reader_1"]["tags"];
        foreach (KeyValuePair<string, JSONNode> tag in tTagReader.AsObject)
        {
            // Only connected tags are sent; disconnected ones cause no call.
            if (tag.Value["connected"].AsBool)
            {
                ToyManager.instance.setToolState(_tagToToolId(tag.Key), tag.Value["connected"].AsBool);
            }
        }

        // Vehicle chassis and parts
        JSONNode tVehicleReader = tComponents["vehicle_port_1"];
        if (!tVehicleReader["connected_vehicle"].isNull)
        {
            JSONNode tVehicle = tVehicleReader["vehicles"][tVehicleReader["connected_vehicle"].AsInt];

            ToyManager.instance.setChassisState(true);

            for (int i = 0; i < tVehicle["ports"].Count; i++)
            {
                if (!tVehicle["ports"][i]["id"].isNull)
                {
                    ToyManager.instance.setVehiclePartState(_portIntAndItemIdToVehiclePartId(i, tVehicle["ports"][i]["id"]), true);
                }
            }
        }

        // Starts the polling loop only after the initial state has been applied.
        detectChanges();
    }

    public static void detectChanges()
    {
        // The current copy becomes the baseline; the request's caching callback then replaces
        // userData with the new file before _detectChangesDone runs.
        _oldUserData = userData;
        // always runs after done and also after a failure, so a failed request still schedules the
        // next one.
        getUserData().done(_detectChangesDone).always(_detectChangesAlways);
    }

    private static void _detectChangesAlways(JSONNode pData)
    {
        if (!_heartbeatStarted)
        {
            return;
        }

        // Each poll starts the next from its own completion, giving one request in flight at a
        // time with no delay between them.
        detectChanges();
    }

    private static void _detectChangesDone(JSONNode pData)
    {
        if (!_heartbeatStarted)
        {
            return;
        }

        // The file's top-level timestamp acts as a change marker; equal timestamps skip all
        // comparison.
        if (pData["timestamp"].AsDouble != _oldUserData["timestamp"].AsDouble)
        {
            _findChanges(_oldUserData, pData);
        }
    }

    private static void _findChanges(JSONNode pOldData, JSONNode pNewData)
    {
        Debug.Log("[SimulatorController](_findChanges)");

        JSONNode tOldComponents = pOldData["components"];
        JSONNode tNewComponents = pNewData["components"];

        // Tools
        JSONNode tOldTagReader = tOldComponents["rfid_reader_1"]["tags"];
        JSONNode tNewTagReader = tNewComponents["rfid_reader_1"]["tags"];
        foreach (KeyValuePair<string, JSONNode> tag in tNewTagReader.AsObject)
        {
            // Only tags whose timestamp moved are processed; tags present only in the old data are
            // not visited.
            if (tOldTagReader[tag.Key]["timestamp"].AsDouble != tNewTagReader[tag.Key]["timestamp"].AsDouble)
            {
                // If ToyManager already has the reported state, the tool is first set to the
                // opposite, so the next call is a change rather than a repeat: a connected drill
                // reported connected again goes false, then true.
                if (ToyManager.instance.isToolTagConnected(_tagToItem(tag.Key)) == tNewTagReader[tag.Key]["connected"].AsBool)
                {
                    ToyManager.instance.setToolState(_tagToToolId(tag.Key), !tNewTagReader[tag.Key]["connected"].AsBool);
                }
                ToyManager.instance.setToolState(_tagToToolId(tag.Key), tNewTagReader[tag.Key]["connected"].AsBool);
            }
        }

        JSONNode tOldVehicleReader = tOldComponents["vehicle_port_1"];
        JSONNode tNewVehicleReader = tNewComponents["vehicle_port_1"];

        // Compares connected_vehicle as text, so a change from index 1 to 2, or to or from null,
        // takes this branch.
        if (tOldVehicleReader["connected_vehicle"].Value != tNewVehicleReader["connected_vehicle"].Value)
        {
            if (!tNewVehicleReader["connected_vehicle"].isNull)
            {
                // Toggle on appropriate chassis and vehicle parts.
                ToyManager.instance.setChassisState(true);

                JSONNode tNewVehicle = tNewVehicleReader["vehicles"][tNewVehicleReader["connected_vehicle"].AsInt];

                for (int i = 0; i < tNewVehicle["ports"].Count; i++)
                {
                    // Every part mapped to the port is switched off before the new item, if any,
                    // is switched on, so an empty port ends up with nothing connected.
                    _disconnectItemFromPortIfThereIsOne(_intToPort(i));
                    if (!tNewVehicle["ports"][i]["id"].isNull)
                    {
                        ToyManager.instance.setVehiclePartState(_portIntAndItemIdToVehiclePartId(i, tNewVehicle["ports"][i]["id"]), true);
                    }
                }
            }
            else // No vehicle
            {
                // Toggle off chassis.
                ToyManager.instance.setChassisState(false);
            }
        }
        else
        {
            if (!tNewVehicleReader["connected_vehicle"].isNull)
            {
                JSONNode tOldVehicle = tOldVehicleReader["vehicles"][tOldVehicleReader["connected_vehicle"].AsInt];
                JSONNode tNewVehicle = tNewVehicleReader["vehicles"][tNewVehicleReader["connected_vehicle"].AsInt];

                for (int i = 0; i < tNewVehicle["ports"].Count; i++)
                {
                    // Same vehicle: only ports whose timestamp changed are updated, each cleared
                    // and then given its new item when id is not null.
                    if (tNewVehicle["ports"][i]["timestamp"].AsDouble != tOldVehicle["ports"][i]["timestamp"].AsDouble)
                    {
                        if (!tNewVehicle["ports"][i]["id"].isNull)
                        {
                            _disconnectItemFromPortIfThereIsOne(_intToPort(i));
                            ToyManager.instance.setVehiclePartState(_portIntAndItemIdToVehiclePartId(i, tNewVehicle["ports"][i]["id"]), true);
                        }
                        else
                        {
                            _disconnectItemFromPortIfThereIsOne(_intToPort(i));
                        }
                    }
                }
            }
        }
    }

    private static TOY_ITEM _tagToItem(string pTag)
    {
        // Maps tag_1 to tag_9 to tool items; any other key logs and returns TOY_ITEM.NONE.
        switch(pTag)
        {
            case "tag_1":
                return TOY_ITEM.DRILL;
            case "tag_2":
                return TOY_ITEM.SCREWDRIVER_FLAT;
            case "tag_3":
                return TOY_ITEM.HAMMER;
            case "tag_4":
                return TOY_ITEM.LEVEL;
            case "tag_5":
                return TOY_ITEM.MEASURING_TAPE;
            case "tag_6":
                return TOY_ITEM.SCREWDRIVER_PHILLIPS;
            case "tag_7":
                return TOY_ITEM.PLIERS;
            case "tag_8":
                return TOY_ITEM.WRENCH_SOCKET;
            case "tag_9":
                return TOY_ITEM.WRENCH_CRESCENT;
            default:
                Debug.Log("[SimulatorController](_itemIdToItem) No result found: " + pTag);
                return TOY_ITEM.NONE;
        }
    }

    private static ToolId _tagToToolId(string pTag)
    {
        return WorkbenchApiInterface.GetToolIdFromToyItem(_tagToItem(pTag));
    }

    private static CHASSIS_SENDER _intToPort(int pPort)
    {
        // Maps a zero-based port index to CHASSIS_SENDER: 0 gives PORT_1, 8 gives PORT_9, anything
        // else NONE.
        switch(pPort)
        {
            case 0:
                return CHASSIS_SENDER.PORT_1;
            case 1:
                return CHASSIS_SENDER.PORT_2;
            case 2:
                return CHASSIS_SENDER.PORT_3;
            case 3:
                return CHASSIS_SENDER.PORT_4;
            case 4:
                return CHASSIS_SENDER.PORT_5;
            case 5:
                return CHASSIS_SENDER.PORT_6;
            case 6:
                return CHASSIS_SENDER.PORT_7;
            case 7:
                return CHASSIS_SENDER.PORT_8;
            case 8:
                return CHASSIS_SENDER.PORT_9;
            default:
                Debug.Log("[SimulatorController](_itemIdToItem) No result found: " + pPort);
                return CHASSIS_SENDER.NONE;
        }
    }

    private static CHASSIS_ITEM _itemIdToItem(string pID)
    {
        // Chooses by id prefix: an id starting with truck gives TRUCK; unmatched ids log and give
        // NONE.
        if (pID.IndexOf("race") == 0)
        {
            return CHASSIS_ITEM.CAR;
        }
        else if (pID.IndexOf("truck") == 0)
        {
            return CHASSIS_ITEM.TRUCK;
        }
        else if (pID.IndexOf("dozer") == 0)
        {
            return CHASSIS_ITEM.BULLDOZER;
        }
        else
        {
            Debug.Log("[SimulatorController](_itemIdToItem) No result found: " + pID);
            return CHASSIS_ITEM.NONE;
        }
    }

    private static VehiclePartId _portIntAndItemIdToVehiclePartId(int pPort, string pID)
    {
        return WorkbenchApiInterface.GetVehiclePartIdFromChassisSenderAndItem(_intToPort(pPort), _itemIdToItem(pID));
    }

    private static void _disconnectItemFromPortIfThereIsOne(CHASSIS_SENDER pPort)
    {
        // Clears every part id the API lists for this port, whether or not it is connected.
        foreach (VehiclePartId vehiclePart in WorkbenchApiInterface.GetVehiclePartIdsFromChassisSender(pPort)) {
            ToyManager.instance.setVehiclePartState(vehiclePart, false);
        }
    }
}
