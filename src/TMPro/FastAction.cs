/*
 * Keeps ordered lists of callbacks taking none, one, two or three arguments, which can be added,
 * removed and invoked in the order they were added. Each class pairs a linked list, which fixes
 * the call order, with a dictionary from each delegate to its list node. The dictionary lets Add
 * reject a callback already present and lets Remove unlink a node without scanning. Add and Remove
 * always change both collections together, so every delegate in the list has exactly one
 * dictionary entry. Call walks the nodes one by one so callbacks may add or remove entries while
 * it runs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TMPro
{
		public class FastAction
		{
				/// <summary>
				/// Call order is list order, so a callback added later runs after every earlier
				/// one.
				/// </summary>
				private LinkedList<System.Action> delegates = new LinkedList<System.Action>();
				/// <summary>
				/// Maps each delegate to its node. Delegate equality compares target and method, so
				/// a second delegate made for the same method on the same instance counts as a
				/// duplicate.
				/// </summary>
				private Dictionary<System.Action, LinkedListNode<System.Action>> lookup = new Dictionary<System.Action, LinkedListNode<System.Action>>();

				// Constructors

				public FastAction()
				{

				}


				// Methods

				public void Add (System.Action rhs)
				{
						// Adding an existing callback does nothing and keeps its original position
						// in the order.
						if (this.lookup.ContainsKey(rhs))
								return;

						this.lookup[rhs] = this.delegates.AddLast(rhs);
				}


				/// <summary>
				/// Removing a callback that was never added, or was already removed, does nothing.
				/// </summary>
				public void Remove (System.Action rhs)
				{
						LinkedListNode<System.Action> node = null;

						if (this.lookup.TryGetValue(rhs, out node))
						{
								this.lookup.Remove(rhs);
								this.delegates.Remove(node);
						}
				}


				public void Call ()
				{
						LinkedListNode<System.Action> current = this.delegates.First;

						while (current != null)
						{
								// Next is read after the call. A callback that removes itself
								// continues from the node that followed it, while one
								// added during the call runs before Call returns.
								LinkedListNode<System.Action> next = current.Next;
								current.Value();
								// A removed node has a null List. In that case the loop resumes
								// from the saved next node; otherwise it reads Next again so that
								// nodes appended during the call are reached.
								current = current.List != null ? current.Next : next;
						}
				}
		}


		public class FastAction<A>
		{
				private LinkedList<System.Action<A>> delegates = new LinkedList<System.Action<A>>();
				private Dictionary<System.Action<A>, LinkedListNode<System.Action<A>>> lookup = new Dictionary<System.Action<A>, LinkedListNode<System.Action<A>>>();


				// Constructors

				public FastAction()
				{

				}


				// Methods

				public void Add (System.Action<A> rhs)
				{
						if (this.lookup.ContainsKey(rhs))
								return;

						// Works the same as the parameterless Add: duplicates are ignored and new
						// callbacks go to the end.
						this.lookup[rhs] = this.delegates.AddLast(rhs);
				}


				public void Remove (System.Action<A> rhs)
				{
						LinkedListNode<System.Action<A>> node = null;

						if (this.lookup.TryGetValue(rhs, out node))
						{
								this.lookup.Remove(rhs);
								this.delegates.Remove(node);
						}
				}


				public void Call (A a)
				{
						LinkedListNode<System.Action<A>> current = this.delegates.First;

						while (current != null)
						{
								// Uses the same traversal as the parameterless Call, passing the
								// same argument to every callback.
								LinkedListNode<System.Action<A>> next = current.Next;
								current.Value(a);
								current = current.List != null ? current.Next : next;
						}
				}
		}


		public class FastAction<A, B>
		{
				private LinkedList<System.Action<A, B>> delegates = new LinkedList<System.Action<A, B>>();
				private Dictionary<System.Action<A, B>, LinkedListNode<System.Action<A, B>>> lookup = new Dictionary<System.Action<A, B>, LinkedListNode<System.Action<A, B>>>();

				// Constructors

				public FastAction()
				{

				}


				// Methods

				public void Add (System.Action<A, B> rhs)
				{
						if (this.lookup.ContainsKey(rhs))
								return;

						this.lookup[rhs] = this.delegates.AddLast(rhs);
				}


				public void Remove (System.Action<A, B> rhs)
				{
						LinkedListNode<System.Action<A, B>> node = null;

						if (this.lookup.TryGetValue(rhs, out node))
						{
								this.lookup.Remove(rhs);
								this.delegates.Remove(node);
						}
				}


				public void Call (A a, B b)
				{
						LinkedListNode<System.Action<A, B>> current = this.delegates.First;

						while (current != null)
						{
								LinkedListNode<System.Action<A, B>> next = current.Next;
								current.Value(a, b);
								// Same resume rule as the parameterless Call: this tolerates a
								// callback removing itself during the loop.
								current = current.List != null ? current.Next : next;
						}
				}
		}
	
	
		public class FastAction<A, B, C>
		{
				private LinkedList<System.Action<A, B, C>> delegates = new LinkedList<System.Action<A, B, C>>();
				private Dictionary<System.Action<A, B, C>, LinkedListNode<System.Action<A, B, C>>> lookup = new Dictionary<System.Action<A, B, C>, LinkedListNode<System.Action<A, B, C>>>();

				// Constructors

				public FastAction()
				{

				}


				// Methods

				public void Add (System.Action<A, B, C> rhs)
				{
						if (this.lookup.ContainsKey(rhs))
								return;

						this.lookup[rhs] = this.delegates.AddLast(rhs);
				}


				public void Remove (System.Action<A, B, C> rhs)
				{
						LinkedListNode<System.Action<A, B, C>> node = null;

						if (this.lookup.TryGetValue(rhs, out node))
						{
								this.lookup.Remove(rhs);
								this.delegates.Remove(node);
						}
				}


				public void Call (A a, B b, C c)
				{
						LinkedListNode<System.Action<A, B, C>> current = this.delegates.First;

						while (current != null)
						{
								LinkedListNode<System.Action<A, B, C>> next = current.Next;
								current.Value(a, b, c);
								// Same resume rule as the parameterless Call, with all three
								// arguments forwarded unchanged.
								current = current.List != null ? current.Next : next;
						}
				}
		}
}
