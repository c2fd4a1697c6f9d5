/*
 * Holds one address entry as an object that bound views can follow. Each setter stores its field
 * through the inherited SetProperty. The name, postal-code, city and country-code setters also
 * announce the computed property built from that field. The computed properties join fields for
 * display and look up the country name in App.ShopCart.CountryList, so that list must be loaded
 * before adr_country is read.
 */
using System;
using System.Linq;
using GALTAVAN.ViewModels;

namespace GALTAVAN.Models
{
    public class AddressBook : BaseViewModel
    {
        
        int _adr_id;
        string _adr_name;
        string _adr_firstname;
        string _adr_address;
        string _adr_npa;
        string _adr_city;
        string _adr_countrycode;
        string _adr_phone;
        
        public int adr_id { get => _adr_id; set => SetProperty(ref _adr_id, value); }
        public string adr_name { 
            
            get => _adr_name; 
            set 
            { 
                
                SetProperty(ref _adr_name, value);
                        
                // adr_fullname has no setter, so without this extra notice a bound view would keep
                // showing the old full name.
                OnPropertyChanged("adr_fullname");
            
            }
        
        }
        public string adr_firstname { 
            
            get => _adr_firstname; 
            set 
            { 
                
                SetProperty(ref _adr_firstname, value);
                        
                OnPropertyChanged("adr_fullname");
            
            }
        
        }
        public string adr_address { get => _adr_address; set => SetProperty(ref _adr_address, value); }
        public string adr_npa { 
            
            get => _adr_npa;
        
            set 
            { 
                
                SetProperty(ref _adr_npa, value);
                    
                // adr_fullcity has no setter either and relies on this notice to refresh.
                OnPropertyChanged("adr_fullcity");
                
            } 
            
        }
        public string adr_city { 
            
            get => _adr_city; 
            set 
            { 
                
                SetProperty(ref _adr_city, value);
                
                OnPropertyChanged("adr_fullcity");
                
            }
        
        }
        public string adr_countrycode { 
            
            get => _adr_countrycode; 
            set 
            { 
                
                SetProperty(ref _adr_countrycode, value);
                
                // adr_country has no setter either and relies on this notice to refresh.
                OnPropertyChanged("adr_country");
                
            }
        
        }
        public string adr_phone { get => _adr_phone; set => SetProperty(ref _adr_phone, value); }

        public string adr_country
        {

            // Single throws unless exactly one country has this code, so a missing or duplicated
            // code fails the read.
            get => App.ShopCart.CountryList
                    .Single(c => c.Code == adr_countrycode)
                    .Name;

        }

        /// <summary>
        /// For first name "X" and name "Y" this gives "X Y". A null part concatenates as empty,
        /// leaving a leading or trailing space.
        /// </summary>
        public string adr_fullname { get => this.adr_firstname + " " + this.adr_name; }
        public string adr_fullcity { get => this.adr_npa + " " + this.adr_city; }
        
    }
}
