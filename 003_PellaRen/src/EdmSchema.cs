// The entity classes carry their model names in EdmEntityType attributes; this tells the Entity
// Framework to map the assembly's types by those attributes.
[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
