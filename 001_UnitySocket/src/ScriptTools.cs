/*
 * Adds a component by class name to a GameObject and fills its fields with child components whose
 * GameObject names match the field names. It then calls OnInit on CustomizedComponent subclasses.
 */
using System.Reflection;
using UnityEngine;
using System;

public class ScriptTools
{

    public static MonoBehaviour AutoBindScriptAndField(GameObject obj, string scriptName)
    {
 
        // Always adds a new instance. The as-cast gives null for an unknown name or a
        // non-MonoBehaviour type, and the method then returns null.
        MonoBehaviour script = obj.AddComponent(scriptName) as MonoBehaviour;
        if (script == null)
        {
            Debug.LogError(scriptName + " is not found!");
            return null;
        }
        Type type = script.GetType();

        FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        int length = fields.Length;
        FieldInfo fieldInfo;
        for (int i = 0; i < length; i++)
        {
            fieldInfo = fields[i];
            // Every declared field not marked [HideInInspector] is expected to bind; a miss is
            // only logged and leaves the field unset.
            if (fieldInfo == null || fieldInfo.IsDefined(typeof(HideInInspector), false))
            {
                continue;
            }
            
            bool findCmp = BindComponent(obj, script, fieldInfo);
            //find UIComponent
            if (!findCmp)
            {
                Debug.LogError(fieldInfo.Name + " is not found in " + obj.name);
            }
       }


        if (type.IsSubclassOf(typeof(CustomizedComponent)))
        {
            (script as CustomizedComponent).OnInit();
        }
        return script;
    }
    
    public static bool BindComponent(GameObject obj, MonoBehaviour script, FieldInfo fi)
    {
        // Searches obj and all its descendants, inactive ones included. item.name is the
        // GameObject's name, and the first match in the returned order wins.
        Component[] components = obj.GetComponentsInChildren(fi.FieldType, true);
        bool find = false;
        int length = components.Length;
        Component item = null;
        for (int i = 0; i < length; i++)
        {
            item = components[i];
            if (item == null)
            {
                continue;
            }
            if (item.name == fi.Name)
            {
                find = true;
                fi.SetValue(script, item);
                break;
            }
        }
        return find;
    }
}
