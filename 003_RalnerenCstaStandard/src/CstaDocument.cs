/*
 * Gives every CSTA document a message template and matching values, starting with its own JSON.
 */
using System.Text.Json;
using System.Xml.Serialization;
using Ralneren.Csta.Standard.Shared;
using Tapper;

namespace Ralneren.Csta.Standard;

[TranspilationSource]
public abstract class CstaDocument
{
  public virtual string MessageFormat() => "{json}";
  /// <summary>
  /// GetType() serializes the runtime type, so subclass properties appear in the JSON, not just
  /// base ones.
  /// </summary>
  public virtual object[] MessageParams() =>
    MessageParamsInternal(JsonSerializer.Serialize(this, GetType()));

  #region PRIVATE MEMBERS
  protected virtual object[] MessageParamsInternal(params object[] args) => args;
  #endregion
}
