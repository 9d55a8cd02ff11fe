/*
 * Base for the numbered ports: its constructor sets the type to NONE and then calls the subclass
 * overrides _initModels and _initPositions, which fill the three model fields and _positionsDict.
 * setType shows only the model that matches the part type, then moves the part and connectedPos to
 * the row chosen by part type and body type. Because the overrides run from this constructor, they
 * run before any subclass constructor body.
 */
using System.Collections.Generic;

public abstract class VehiclePartPortItem : VehiclePart3D
{
    /// <summary>
    /// Row indices into each PartPositionData array, in the order the subclasses list them.
    /// </summary>
    private const int _CAR_ARR_INDEX = 0;
    private const int _BULLDOZER_ARR_INDEX = 1;
    private const int _TRUCK_ARR_INDEX = 2;
    
    protected Dictionary<CHASSIS_ITEM, PartPositionData[]> _positionsDict;
    
    protected Element _carModel;
    protected Element _bulldozerModel;
    protected Element _monsterTruckModel;
    
    protected VehiclePartPortItem() : base()
    {
        _currentType = CHASSIS_ITEM.NONE;

        // Models must exist before setType toggles their visibility; subclasses assign all three
        // fields here.
        _initModels();
        _initPositions();
    }

    public override void dispose()
    {
        base.dispose();
        _carModel = null;
        _bulldozerModel = null;
        _monsterTruckModel = null;
        connectedPos = null;
        // The keys are copied first so the dictionary is not enumerated while its entries are
        // being assigned.
        var keys = new List<CHASSIS_ITEM>(_positionsDict.Keys);
        foreach (CHASSIS_ITEM key in keys)
        {
            _positionsDict[key] = null;
        }
        keys.Clear();
        keys = null;
        _positionsDict = null;
    }

    public override void setType(CHASSIS_ITEM pPartType, CHASSIS_ITEM pBodyType)
    {
        // Exactly one model is visible for CAR, BULLDOZER or TRUCK; any other value hides all
        // three.
        switch (pPartType)
        {
            case CHASSIS_ITEM.CAR:
            {
                _carModel.visible = true;
                _bulldozerModel.visible = false;
                _monsterTruckModel.visible = false;
                break;
            }
            case CHASSIS_ITEM.BULLDOZER:
            {
                _carModel.visible = false;
                _bulldozerModel.visible = true;
                _monsterTruckModel.visible = false;
                break;
            }
            
            case CHASSIS_ITEM.TRUCK:
            {
                _carModel.visible = false;
                _bulldozerModel.visible = false;
                _monsterTruckModel.visible = true;
                break;
            }
            default:
            {
                _carModel.visible = false;
                _bulldozerModel.visible = false;
                _monsterTruckModel.visible = false;
                break;
            }
        }
        
        // The lookups below need this type to be a key, and subclasses add only CAR, BULLDOZER and
        // TRUCK.
        _currentType = pPartType;
        

        // Port 9 has one row per chassis, so it always reads row 0; a truck part there gets second
        // value -64 on any body.
        if (_portNumber != 9)
        {
            // Example: port 3, bulldozer part on a truck body, _bodyTypeInt gives 2, so the row is
            // (63, 2, -96, -2, 180, 0), and pos and connectedPos both get 63, 2, -96.
            pos.to(_positionsDict[_currentType][_bodyTypeInt(pBodyType)].x, _positionsDict[_currentType][_bodyTypeInt(pBodyType)].y, _positionsDict[_currentType][_bodyTypeInt(pBodyType)].z);
            rotationX = _positionsDict[_currentType][_bodyTypeInt(pBodyType)].rotX;
            rotationY = _positionsDict[_currentType][_bodyTypeInt(pBodyType)].rotY;
            rotationZ = _positionsDict[_currentType][_bodyTypeInt(pBodyType)].rotZ;
            connectedPos.to(_positionsDict[_currentType][_bodyTypeInt(pBodyType)].x, _positionsDict[_currentType][_bodyTypeInt(pBodyType)].y, _positionsDict[_currentType][_bodyTypeInt(pBodyType)].z);
        }
        else
        {
            pos.to(_positionsDict[_currentType][_CAR_ARR_INDEX].x, _positionsDict[_currentType][_CAR_ARR_INDEX].y, _positionsDict[_currentType][_CAR_ARR_INDEX].z);
            rotationX = _positionsDict[_currentType][_CAR_ARR_INDEX].rotX;
            rotationY = _positionsDict[_currentType][_CAR_ARR_INDEX].rotY;
            rotationZ = _positionsDict[_currentType][_CAR_ARR_INDEX].rotZ;
            connectedPos.to(_positionsDict[_currentType][_CAR_ARR_INDEX].x, _positionsDict[_currentType][_CAR_ARR_INDEX].y, _positionsDict[_currentType][_CAR_ARR_INDEX].z);
        }

    }

    private static int _bodyTypeInt(CHASSIS_ITEM pType)
    {
        switch (pType)
        {
            case CHASSIS_ITEM.CAR:
            {
                return _CAR_ARR_INDEX;
            }
            case CHASSIS_ITEM.BULLDOZER:
            {
                return _BULLDOZER_ARR_INDEX;
            }
            case CHASSIS_ITEM.TRUCK:
            {
                return _TRUCK_ARR_INDEX;
            }
            default:
            {
                // Any other body type, including NONE, falls back to the car row.
                return 0;
            }
        }
    }
}
